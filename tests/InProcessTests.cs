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
		Object.Instantiate(Player().effectCutTwoDest, Player().player.position, default);
		screen = Program.Run("wait 0.02");
		Assert.Equal(2, Session.Score(screen));
		Assert.Null(Session.Character(screen));
	}
}
