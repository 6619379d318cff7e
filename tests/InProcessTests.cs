/*
 * Runs Program inside the test process so that tests can reach engine objects, PlayerPrefs and
 * Time directly, between commands given through Program.Run. Each test begins with Program.Start,
 * which loads MainMenu over whatever objects an earlier test left behind.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What the printed screen cannot show: a round played in the program's own process.
/// </summary>
[Collection("engine")]
public class InProcessTests
{
	static Player Player() => GameObject.FindGameObjectWithTag("PlayerMaster").GetComponent<Player>();

	[Fact]
	public void TheChosenPowersEffectSpawnsAndScoresWhenItTouchesTheCharacter()
	{
		// A stored level0 best of 100 is seeded before the menu loads, and the test expects Power4
		// to take a press in the custom scene with it.
		PlayerPrefs.SetString(DBManager.DB_LEVEL_NAME, "{\"level0\":{\"best_score\":100}}");
		Program.Start(false);
		Program.Run("press Custom");
		Program.Run("wait 0.5");
		Program.Run("press Power4");
		Program.Run("press Play");
		var (x, y) = Session.Character(Program.Run("wait 0.5")).Value;
		Program.Run($"tap {x} {y}");
		Assert.True(GameObject.Find("CutTwo(Clone)"));

		string screen = Program.Run("wait 1.5");
		Assert.NotNull(Session.Character(screen));
		// A live copy of the effect prefab is placed on the character. Its box overlaps the
		// character's in the next frame, so OnCollisionEnter2D reaches both objects.
		Object.Instantiate(Player().effectCutTwoDest, Player().player.position, default);
		screen = Program.Run("wait 0.02");
		Assert.Equal(2, Session.Score(screen));
		Assert.Null(Session.Character(screen));
	}

	[Fact]
	public void ARoundsPlayTimeIsItsLength()
	{
		Program.Start(false);
		Program.Run("press Play");
		Assert.Contains("== GameOver ==", Program.Run("wait 10"));
		MainManager main = MainManager.GetInstance();
		float time = main.GetLevelManager().getGameTime();
		Assert.InRange(time, 4.2f, 4.4f);
		Assert.Equal("0:04", main.GetFormatTime(time));
	}

	[Fact]
	public void TheFadeEndsAndLoadsTheSceneAtAnyFrameRate()
	{
		Program.Start(false);
		// At 0.05 s a step, "wait 1" runs 20 frames instead of 50. The finally block restores 0.02
		// so later tests keep their frame counts.
		Time.deltaTime = 0.05f;
		try
		{
			Program.Run("press Records");
			Assert.Contains("== RecordScene ==", Program.Run("wait 1"));
		}
		finally
		{
			Time.deltaTime = 0.02f;
		}
		var effects = GameObject.Find("MainObjectManager").GetComponent<EffectsController>();
		// The fade starts from opaque black with both the image and the canvas shown, so the test
		// sees whether FadeToTransp turns them off again.
		effects.FadeImg.color = Color.black;
		effects.FadeImg.enabled = effects.CanvasEffect.enabled = true;
		effects.invokeFadeEffect("FadeToTransp");
		Program.Run("wait 0.5");
		Assert.False(effects.FadeImg.enabled);
		Assert.False(effects.CanvasEffect.enabled);
	}
}
