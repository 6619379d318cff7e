/*
 * Checks each user task only through text commands and the screens they print, by way of Session,
 * without touching engine objects. Positions come from the printed character line, and stored data
 * from Session.Stored and WithBest.
 */
using Xunit;

/// <summary>
/// Each job as a user does it, through the program's commands and printed screen.
/// </summary>
public class ScreenTests
{
	[Fact]
	public void TheMenuStartsAndTheSoundChoiceSurvivesARestart()
	{
		string folder;
		using (var game = new Session())
		{
			Assert.Contains("== MainMenu ==", game.Screen);
			Assert.Contains("image AudioControl (icone_audio_on)", game.Screen);
			Assert.Contains("image AudioControl (icone_audio_off)", game.Do("press AudioControl"));
			folder = game.Folder;
		}
		// The second Session gets the first one's folder, so the audio choice it shows comes from
		// what the first run stored.
		using (var again = new Session(folder: folder))
			Assert.Contains("image AudioControl (icone_audio_off)", again.Screen);
	}

	[Fact]
	public void TheScreensChangeBehindTheFadeAndComeBack()
	{
		using var game = new Session();
		// Each screen is reached from the menu and left again by its Back button. The scene
		// changes only after a wait, since the fade runs first.
		foreach (var (button, scene) in new[] { ("Records", "RecordScene"), ("Credits", "CreditScene"), ("Custom", "CustomScene") })
		{
			Assert.Contains("== MainMenu ==", game.Do("press " + button));
			Assert.Contains($"== {scene} ==", game.Do("wait 0.5"));
			game.Do("press Back");
			Assert.Contains("== MainMenu ==", game.Do("wait 0.5"));
		}
		Assert.Contains("no button Nothing here", game.Do("press Nothing"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AHitScoresAMissDoesNotAndRunningOutOfTimeEndsTheRound(bool mobile)
	{
		using var game = new Session(mobile);
		game.Do("press Play");
		var (x, y) = Session.Character(game.Do("wait 0.5")).Value;
		// At 480 pixels over an orthographic size of 5, 100 pixels is about 2.1 world units from
		// the character's centre, so this tap lands off the character.
		Assert.Equal(0, Session.Score(game.Do($"tap {x + 100} {y}")));
		Assert.NotNull(Session.Character(game.Screen));
		Assert.Equal(1, Session.Score(game.Do($"tap {x} {y}")));
		Assert.Null(Session.Character(game.Screen));
		// Ten seconds is 500 frames at 0.02 s, well past a round's length of about 4.3 s.
		Assert.Contains("== GameOver ==", game.Do("wait 10"));
	}

	[Fact]
	public void GameOverKeepsTheBestAndTellsOfANewPower()
	{
		// The stored best of 20 for level0 is what the score of 35 must beat for a new best and
		// the NewPower label.
		using var game = new Session(folder: Session.WithBest(0, 20));
		game.Do("press Play");
		game.Do("wait 0.5");
		// The loop hits until the printed score reaches 35, so the final score may be somewhat
		// above it.
		while (Session.Score(game.Screen) < 35)
			game.Hit();
		string end = game.Do("wait 10");
		int score = Session.Score(end);
		Assert.Contains($"text TextBestScore: {score}", end);
		Assert.Contains("text NewPower", end);
		Assert.Contains("image Grave1", end);
		Assert.DoesNotContain("image Grave2", end);

		// The second round has no hits, so it scores 0. The best from the first round stays, and
		// NewPower stays hidden.
		game.Do("press Play");
		end = game.Do("wait 10");
		Assert.Equal(0, Session.Score(end));
		Assert.Contains($"text TextBestScore: {score}", end);
		Assert.DoesNotContain("text NewPower", end);
	}

	[Fact]
	public void TheRecordsShowTheBestAndItsGraves()
	{
		using var game = new Session(folder: Session.WithBest(0, 85));
		game.Do("press Records");
		string records = game.Do("wait 0.5");
		Assert.Contains("text TextBestScore: 85", records);
		Assert.Contains("image Grave2", records);
		Assert.DoesNotContain("image Grave3", records);
	}

	[Fact]
	public void PowersUnlockWithTheBestAndTheChoiceIsToldForASecond()
	{
		using var game = new Session(folder: Session.WithBest(0, 70));
		game.Do("press Custom");
		string custom = game.Do("wait 0.5");
		Assert.Contains("image Power1", custom);
		Assert.Contains("image Power3", custom);
		Assert.DoesNotContain("image Power4", custom);
		// Power4's image stays disabled at a best of 70, and Press refuses a button whose image is
		// hidden.
		Assert.Contains("no button Power4 here", game.Do("press Power4"));
		Assert.Contains("text Chosen: The power was absorbed", game.Do("press Power3"));
		// 1.1 s is 55 frames, just past the second for which the choice is told.
		Assert.DoesNotContain("text Chosen", game.Do("wait 1.1"));
	}

	[Fact]
	public void TheChosenEnemyShowsInTheNextRound()
	{
		using var game = new Session();
		game.Do("press Custom");
		game.Do("wait 0.5");
		Assert.Contains("text Chosen: Your Enemy was invoked", game.Do("press Enemy2"));
		game.Do("press Play");
		// After Enemy2 is chosen, the printed character of the round is player2 rather than
		// player.
		Assert.Contains("character player2 at", game.Do("wait 0.5"));
	}

	[Fact]
	public void ALevelButtonsRoundIsSavedUnderThatLevel()
	{
		using var game = new Session();
		game.Do("press Level3");
		Assert.Contains("== Level3 ==", game.Do("wait 0.5"));
		game.Hit();
		Assert.Contains("text TextBestScore: 1", game.Do("wait 10"));
		// Only the level3 key gets the run: the level button's round is not also saved under
		// level0.
		string stored = game.Stored("DB_LEVEL_GAME_MANAGER_HORROR");
		Assert.Contains("\"level3\":{\"best_score\":1}", stored);
		Assert.DoesNotContain("level0", stored);
	}
}
