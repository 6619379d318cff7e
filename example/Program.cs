// The start: a short host program that does the Unity engine's part for the scripts in src/. It
// builds each scene that the scripts name, with the objects and Inspector values that they expect,
// runs frames at a fixed step, reads commands from standard input and prints the screen as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each entry pairs a button object with the method a click on it would call. Build clears the
	/// list at each scene build, and Press skips entries whose object has been destroyed.
	/// </summary>
	static readonly List<(GameObject button, Action click)> buttons = new List<(GameObject, Action)>();
	/// <summary>
	/// The name of the last scene built; Show prints it as the screen's heading.
	/// </summary>
	static string scene;

	/// <summary>
	/// Prints the first screen, then runs one command per input line until the input ends or a line
	/// reads "quit", printing the screen after each command.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args.Contains("--mobile"));
		Console.WriteLine(Show());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(Run(line));
	}

	/// <summary>
	/// With mobile, the game takes the touch path, as on a phone.
	/// </summary>
	public static void Start(bool mobile)
	{
		// On Android, Tap sends touches instead of mouse clicks.
		if (mobile)
			Application.platform = RuntimePlatform.Android;
		// The hook must be set before LoadLevel, because Engine.Load calls it when the pending
		// scene takes effect.
		SceneManager.sceneBuilder = Build;
		// LoadLevel only records the scene. Frame 1 ends by building and awaking MainMenu, and
		// frame 2 runs Start and Update for its behaviours before the first screen is printed.
		Application.LoadLevel("MainMenu");
		Frames(2);
	}

	/// <summary>
	/// Runs one command and gives the screen after it.
	/// </summary>
	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line gives null here and falls to the help text.
		switch (words.FirstOrDefault())
		{
			// The when guards send a wrong word count to the help text as well.
			case "press" when words.Length == 2:
				return Press(words[1]) + Show();
			case "tap" when words.Length == 3:
				Tap(Number(words[1]), Number(words[2]));
				return Show();
			case "wait" when words.Length == 2:
				// Seconds become whole frames: "wait 0.5" at 0.02 s a step runs 25 frames, and
				// "wait 0.03" gives 1.5, which Math.Round makes 2.
				Frames((int)Math.Round(Number(words[1]) / Time.deltaTime));
				return Show();
			default:
				return "commands: press NAME, tap X Y, wait SECONDS, quit\n" + Show();
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse alike on every machine. A word that is not a number
	/// throws.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	/// <summary>
	/// As a click would, calls the method wired to the button; a hidden button takes no click.
	/// </summary>
	static string Press(string name)
	{
		// The first match wins, so a duplicate name reaches only the earliest button. With no
		// match the default tuple has a null click.
		var (button, click) = buttons.FirstOrDefault(b => b.button && b.button.name == name && b.button.GetComponent<Image>().enabled);
		if (click == null)
			return $"no button {name} here\n";
		click();
		// The click runs between frames. The frame after it lets Update react, and any LoadLevel
		// the click asked for takes effect at that frame's end.
		Frames(1);
		return "";
	}

	/// <summary>
	/// A mouse click at screen pixels for one frame, or a touch when mobile.
	/// </summary>
	static void Tap(float x, float y)
	{
		if (Application.platform == RuntimePlatform.Android)
			Input.touches = new[] { new Touch { position = new Vector2(x, y) } };
		else
		{
			Input.mouseDown = true;
			Input.mousePosition = new Vector3(x, y, 0);
		}
		// The input is held for exactly one frame and then cleared on both paths, so a tap is
		// never seen as held later.
		Frames(1);
		Input.mouseDown = false;
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// Lists every live object with an enabled Text or Image in creation order, then the
	/// character's pixel position in a level.
	/// </summary>
	static string Show()
	{
		var screen = new StringBuilder($"== {scene} ==\n");
		foreach (var o in Engine.objects)
		{
			var text = o.GetComponent<Text>();
			if (text && text.enabled)
				screen.AppendLine($"text {o.name}: {text.text}");
			var image = o.GetComponent<Image>();
			if (image && image.enabled)
				screen.AppendLine(image.overrideSprite ? $"image {o.name} ({image.overrideSprite.name})" : $"image {o.name}");
		}
		var master = GameObject.FindGameObjectWithTag("PlayerMaster");
		Transform character = master ? master.GetComponent<Player>().player : null;
		// Outside a level there is no PlayerMaster, so no character line. A hidden renderer also
		// hides the line.
		if (character && character.GetComponent<Renderer>().enabled)
		{
			// The inverse of Camera.ScreenToWorldPoint.
			Camera camera = Camera.main;
			Vector3 offset = character.position - camera.transform.position;
			// Example: with an 800×480 screen and orthographicSize 5, this is 48 pixels a unit, so
			// an offset of (1, -0.5) prints 448 216.
			float pixels = Screen.height / (2 * camera.orthographicSize);
			screen.AppendLine($"character {character.gameObject.name} at {Math.Round(Screen.width / 2f + offset.x * pixels)} {Math.Round(Screen.height / 2f + offset.y * pixels)}");
		}
		return screen.ToString();
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		var made = new GameObject(name, components);
		// Without a parent, the object's position stays in world space.
		if (parent)
			made.transform.parent = parent.transform;
		return made;
	}

	static GameObject Button(string name, Action click)
	{
		// The Image lets Show print the button and lets Press refuse it while the Image is
		// disabled.
		var button = Make(name, null, typeof(Image));
		buttons.Add((button, click));
		return button;
	}

	static void Label(string name, string text, bool shown = true)
	{
		var label = Make(name, null).AddComponent<Text>();
		label.text = text;
		// With shown false, the label stays off the screen until a script enables it.
		label.enabled = shown;
	}

	static void Hidden(string name) => Make(name, null, typeof(Image)).GetComponent<Image>().enabled = false;

	static LoadController Loader() => Make("Loader", null).AddComponent<LoadController>();

	/// <summary>
	/// An asset is outside Engine.objects: never found, started or drawn. Only Instantiate copies
	/// of it take part.
	/// </summary>
	static GameObject Effect(string name) =>
		GameObject.Asset(name, typeof(EffectDestroyController), typeof(Animator), typeof(AudioSource), typeof(Collider2D));

	/// <summary>
	/// The scene hook: what each Unity scene holds.
	/// </summary>
	static void Build(string name)
	{
		scene = name;
		// Engine.Load has already destroyed the previous scene's objects that were not kept, so
		// their buttons must go too.
		buttons.Clear();
		// Every scene gets the same base: the manager with the fade effects, the audio object and
		// the tagged camera that Camera.main finds.
		var manager = Make("MainObjectManager", null, typeof(PersistentSceneManager));
		var effects = manager.AddComponent<EffectsController>();
		effects.FadeImg = Make("FadeImg", manager).AddComponent<RawImage>();
		// The fade starts transparent, with its image and canvas off.
		effects.FadeImg.color = Color.clear;
		effects.FadeImg.enabled = false;
		effects.CanvasEffect = Make("CanvasEffect", manager).AddComponent<Canvas>();
		effects.CanvasEffect.enabled = false;
		Make("Audio", manager, typeof(AudioSource), typeof(AudioSource));
		Make("MainCamera", null, typeof(Camera)).tag = "MainCamera";
		switch (name)
		{
			case "MainMenu":
				var menu = Make("Menu", null).AddComponent<MainMenuManager>();
				Make("Canvas", null, typeof(Canvas), typeof(CanvasScaler), typeof(ScaleScreenCanvasController))
					.AddComponent<RectTransform>().rect = new Rect(0, 0, Screen.width, Screen.height);
				Button("Play", menu.LoadGame);
				Button("Records", menu.LoadRecord);
				Button("Credits", menu.LoadCredit);
				Button("Custom", menu.LoadCustom);
				Button("AudioControl", menu.SoundConfig);
				Button("Exit", menu.ExitGame);
				// Level buttons come in ascending key order. Each is named after its level's value
				// and clicks to its own LoadLevelScene.
				foreach (DictionaryEntry level in LevelSceneManager.levels.Cast<DictionaryEntry>().OrderBy(e => (int)e.Key))
				{
					var levelButton = Make((string)level.Value, null, typeof(Image)).AddComponent<LevelBtnController>();
					levelButton.level_index = (int)level.Key;
					levelButton.level_name = (string)level.Value;
					buttons.Add((levelButton.gameObject, levelButton.LoadLevelScene));
				}
				break;
			case "GameOver":
				var end = Make("GameOver", null, typeof(OnEndSuccess)).AddComponent<ScreenSuccessEndSceneController>();
				Button("Home", end.GoToHome);
				Button("Play", end.Play);
				Label("TextScore", "0");
				Label("TextBestScore", "0");
				Label("NewPower", "New power", false);
				Hidden("Grave1");
				Hidden("Grave2");
				Hidden("Grave3");
				break;
			case "RecordScene":
				Make("Records", null, typeof(RecordSceneController));
				Label("TextBestScore", "0");
				Hidden("Grave1");
				Hidden("Grave2");
				Hidden("Grave3");
				Button("Back", Loader().LoadMenu);
				break;
			case "CustomScene":
				var powers = Make("Powers", null).AddComponent<PowerController>();
				// Power buttons start hidden, so Press refuses them until a script enables their
				// Image.
				Button("Power1", powers.SetPowerOne).GetComponent<Image>().enabled = false;
				Button("Power2", powers.SetPowerTwo).GetComponent<Image>().enabled = false;
				Button("Power3", powers.SetPowerThree).GetComponent<Image>().enabled = false;
				Button("Power4", powers.SetPowerFour).GetComponent<Image>().enabled = false;
				var enemies = Make("Enemies", null).AddComponent<PlayerEnemyController>();
				Button("Enemy1", enemies.SetPlayerEnemyOne);
				Button("Enemy2", enemies.SetPlayerEnemyTwo);
				Label("Chosen", "", false);
				// One loader serves both Back and Play.
				var loader = Loader();
				Button("Back", loader.LoadMenu);
				Button("Play", loader.LoadGame);
				break;
			case "CreditScene":
				Button("Back", Loader().LoadMenu);
				break;
			default:
				// Level1 to Level10.
				Make("Level", null, typeof(LevelSceneController));
				var master = Make("PlayerMaster", null);
				master.tag = "PlayerMaster";
				var player = master.AddComponent<Player>();
				// Show reports only the object held in player.player. The player2 object is built
				// beside it with the same tag.
				player.player = Make("player", master, typeof(Animator), typeof(Renderer), typeof(Collider2D)).transform;
				player.player.gameObject.tag = "Player";
				Make("player2", master, typeof(Animator), typeof(Renderer), typeof(Collider2D)).tag = "Player";
				// The effect prefabs are assets, and only their copies made during play go live.
				player.effectExplosionOneDest = Effect("ExplosionOne");
				player.effectSmokeOneDest = Effect("SmokeOne");
				player.effectCutOneDest = Effect("CutOne");
				player.effectCutTwoDest = Effect("CutTwo");
				Label("TextScore", "0");
				break;
		}
	}
}
