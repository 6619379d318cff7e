/*
 * Checks how DBManager keeps level data in PlayerPrefs. Each helper builds a new DBManager and
 * calls WorkWithLevel, so a value that a later Loaded call still reads has passed through the
 * stored JSON text and back.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// DBManager's score rules, through the SimpleJSON replacement and PlayerPrefs.
/// </summary>
[Collection("engine")]
public class DBManagerTests
{
	static DBManager Loaded()
	{
		var db = new DBManager();
		db.WorkWithLevel();
		return db;
	}

	/// <summary>
	/// An empty stored string parses to no node at all, since JSONNode.Parse returns null for it,
	/// so WorkWithLevel starts from nothing.
	/// </summary>
	static DBManager Fresh()
	{
		PlayerPrefs.SetString(DBManager.DB_LEVEL_NAME, "");
		return Loaded();
	}

	/// <summary>
	/// The current level is set before the entity is built and saved, so the score is stored under
	/// that level.
	/// </summary>
	static void SaveRun(DBManager db, int level, int score)
	{
		db.SetCurrentLevel(level);
		LevelEntity run = db.NewLevelEntity(level);
		run.best_score = score;
		db.SetLevelEntity(run);
		db.SaveLevelsDB();
	}

	[Fact]
	public void AFirstLoadStoresLastLevelDisabledOneAndNoLevel()
	{
		DBManager db = Fresh();
		Assert.Equal("{\"info\":{\"lastLevelDisabled\":1}}", PlayerPrefs.GetString(DBManager.DB_LEVEL_NAME));
		Assert.Equal(1, db.GetLastLevelDisabled());
		Assert.Equal(0, db.GetDBLevelEntity(4).best_score);
	}

	[Fact]
	public void ALevelsBestIsItsOwnKeptAgainstALowerRunAndReplacedByAHigherOne()
	{
		// Level 0's 50 is saved first, and level 2 still starts from its own 40, so one level's
		// best never counts for another.
		SaveRun(Fresh(), 0, 50);
		SaveRun(Loaded(), 2, 40);
		Assert.Equal(40, Loaded().GetDBLevelEntity(2).best_score);
		SaveRun(Loaded(), 2, 30);
		Assert.Equal(40, Loaded().GetDBLevelEntity(2).best_score);
		SaveRun(Loaded(), 2, 55);
		Assert.Equal(55, Loaded().GetDBLevelEntity(2).best_score);
	}

	[Fact]
	public void DisableNextLevelOnlyMovesForward()
	{
		DBManager db = Fresh();
		db.SetCurrentLevel(3);
		db.DisableNextLevel();
		Assert.Equal(4, db.GetLastLevelDisabled());
		db.SetCurrentLevel(1);
		db.DisableNextLevel();
		Assert.Equal(4, db.GetLastLevelDisabled());
	}
}
