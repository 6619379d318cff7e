using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

/// <summary>
/// The game as a user runs it: its own process in a fresh working folder, a command a line in, the
/// printed screen out.
/// </summary>
sealed class Session : IDisposable
{
	public readonly string Folder;
	readonly Process process;

	public string Screen { get; private set; }

	public Session(bool mobile = false, string folder = null)
	{
		Folder = folder ?? Directory.CreateTempSubdirectory("game").FullName;
		var start = new ProcessStartInfo("dotnet") { WorkingDirectory = Folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		if (mobile)
			start.ArgumentList.Add("--mobile");
		process = Process.Start(start);
		Screen = Read();
	}

	/// <summary>
	/// A fresh working folder whose stored scores give the level that best.
	/// </summary>
	public static string WithBest(int level, int best)
	{
		string folder = Directory.CreateTempSubdirectory("game").FullName;
		var prefs = new Dictionary<string, string> { ["DB_LEVEL_GAME_MANAGER_HORROR"] = $"{{\"level{level}\":{{\"best_score\":{best}}}}}" };
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"), JsonSerializer.Serialize(prefs));
		return folder;
	}

	public string Stored(string key) => JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(Folder, "PlayerPrefs.json")))[key];

	public string Do(string command)
	{
		process.StandardInput.WriteLine(command);
		return Screen = Read();
	}

	string Read()
	{
		var screen = new StringBuilder();
		for (string line; (line = process.StandardOutput.ReadLine()) != null; screen.AppendLine(line))
		{
			if (line == "" && screen.ToString().Contains("== "))
				break;
		}
		return screen.ToString();
	}

	public static (int x, int y)? Character(string screen)
	{
		Match m = Regex.Match(screen, @"character \w+ at (-?\d+) (-?\d+)");
		return m.Success ? (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)) : null;
	}

	public static int Score(string screen) => int.Parse(Regex.Match(screen, @"text TextScore: (\d+)").Groups[1].Value);

	/// <summary>
	/// Waits until the character shows, then taps it.
	/// </summary>
	public void Hit()
	{
		for (int i = 0; i < 50 && Character(Screen) == null; i++)
			Do("wait 0.1");
		var (x, y) = Character(Screen).Value;
		Do($"tap {x} {y}");
	}

	public void Dispose()
	{
		process.StandardInput.Close();
		process.WaitForExit();
	}
}
