/*
 * Keeps per-level progress as one SimpleJSON tree saved in PlayerPrefs under DB_LEVEL_NAME.
 * WorkWithLevel reads and parses the stored string, and builds a default tree when parsing gives
 * null. The other members then read and edit that tree in memory, and only SaveLevelsDB and
 * CreateLevelsDB write it back. dataObjectUnicLevelJson holds the one level node last loaded or
 * written, and SaveLevelsDB stores it under "level" plus current_level, so SetCurrentLevel and
 * SetLevelEntity must run before the save.
 */
using System;
using UnityEngine;

[Serializable]
public class DBManager
{
	[NonSerialized()]
	public static string DB_LEVEL_NAME = "DB_LEVEL_GAME_MANAGER_HORROR";
	
	[NonSerialized()]
	public static string DB_CONFIG_NAME = "DB_CONFIG_GAME_MANAGER";
	
	private string dataStrLevelJson = null;
	
	private SimpleJSON.JSONClass dataObjectLevelJson = new SimpleJSON.JSONClass();
	
	private SimpleJSON.JSONClass dataObjectUnicLevelJson = new SimpleJSON.JSONClass();
	/// <summary>
	/// SaveLevelsDB writes to this level's key. It changes only through SetCurrentLevel and is 0
	/// until then.
	/// </summary>
	private int current_level = 0;

	public virtual void WorkWithLevel()
	{
		this.dataStrLevelJson = PlayerPrefs.GetString(DBManager.DB_LEVEL_NAME);
		this.dataObjectLevelJson = (SimpleJSON.JSONClass)SimpleJSON.JSONNode.Parse(dataStrLevelJson);
		if (dataObjectLevelJson == null)
		{
			this.CreateLevelsDB();
		}
	}
	
	public virtual void SetLastLevelDisabled(int iLevel)
	{
		// This changes only the in-memory tree; the value reaches PlayerPrefs on the next
		// SaveLevelsDB.
		this.dataObjectLevelJson["info"]["lastLevelDisabled"].AsInt = iLevel;
	}
	
	public virtual void DisableNextLevel()
	{
		// The marker moves one past the current level only when it sits at or behind it: current 3
		// with marker 3 gives 4, while current 2 with marker 3 leaves 3.
		if (this.current_level >= this.GetLastLevelDisabled())
		{
			this.SetLastLevelDisabled(current_level + 1);
		}
	}
	
	public virtual int GetLastLevelDisabled()
	{
		return this.dataObjectLevelJson["info"]["lastLevelDisabled"].AsInt;
	}
	
	//DATABASE
	private void CreateLevelsDB()
	{
		SimpleJSON.JSONClass sampleJSON = new SimpleJSON.JSONClass();
		// A new store starts with the marker at 1 and no level entries.
		sampleJSON["info"]["lastLevelDisabled"].AsInt = 1;
		this.dataObjectLevelJson = sampleJSON;
		PlayerPrefs.SetString(DBManager.DB_LEVEL_NAME, sampleJSON.ToString());
	}
	
	public virtual void SetLevelEntity(LevelEntity levelEntity)
	{
		int level = levelEntity.iLevel;
		if (this.CheckLevelExists(level))
		{
			UnityEngine.Debug.Log("entrou 1");
			dataObjectUnicLevelJson = (SimpleJSON.JSONClass)dataObjectLevelJson["level" + level];
			LevelEntity dbLevelEntity = this.DBLevelToLevelEntity(dataObjectUnicLevelJson, new LevelEntity());
			// The higher score is kept: a stored 40 with a new 25 stays 40, and a new 55 replaces
			// it.
			dbLevelEntity = this.TransformLevelEntityByRules(levelEntity, dbLevelEntity);
			this.SetDBLevelEntity(dbLevelEntity);
		}
		else
		{
			UnityEngine.Debug.Log("entrou 2");
			// With no entry yet, the incoming score is written unchanged into the held level node.
			this.SetDBLevelEntity(levelEntity);
		}
	}
	
	private void SetDBLevelEntity(LevelEntity dbLevelEntity)
	{
		dataObjectUnicLevelJson["best_score"].AsInt = dbLevelEntity.best_score;
	}
	
	private LevelEntity TransformLevelEntityByRules(LevelEntity levelEntity, LevelEntity dbLevelEntity)
	{
		if (levelEntity.best_score > dbLevelEntity.best_score)
		{
			dbLevelEntity.best_score = levelEntity.best_score;
		}
		return dbLevelEntity;
	}
	
	private LevelEntity DBLevelToLevelEntity(SimpleJSON.JSONNode dbObject, LevelEntity dbLevelEntity)
	{
		dbLevelEntity.best_score = dbObject["best_score"].AsInt;
		return dbLevelEntity;
	}
	
	public virtual LevelEntity GetDBLevelEntity(int iLevel)
	{
		LevelEntity returned;
		// A level with no entry yields a fresh entity with best_score 0 and iLevel 0. A found
		// entry also becomes the held node that SaveLevelsDB stores.
		if (dataObjectLevelJson["level" + iLevel] == null)
		{
			returned = new LevelEntity();
		}
		else
		{
			dataObjectUnicLevelJson = (SimpleJSON.JSONClass)dataObjectLevelJson["level" + iLevel];
			returned = this.DBLevelToLevelEntity(dataObjectUnicLevelJson, new LevelEntity());
		}
		return returned;
	}
	
	public virtual void SaveLevelsDB()
	{
		dataObjectLevelJson["level" + current_level] = dataObjectUnicLevelJson;
		string sampleString = dataObjectLevelJson.ToString();
		UnityEngine.Debug.Log(sampleString);
		PlayerPrefs.SetString(DBManager.DB_LEVEL_NAME, sampleString);
	}
	
	private bool CheckLevelExists(int iLevel)
	{
		if (dataObjectLevelJson["level" + iLevel] != null && dataObjectLevelJson["level" + iLevel] != string.Empty)
		{
			UnityEngine.Debug.Log("true");
			return true;
		}
		else
		{
			return false;
		}
	} 
	
	public virtual void SetCurrentLevel(int iLevel)
	{
		this.current_level = iLevel;
	}
	
	/// <summary>
	/// The entity carries its level, so that SetLevelEntity merges it with that level's entry.
	/// </summary>
	public virtual LevelEntity NewLevelEntity(int iLevel)
	{
		LevelEntity newLevel = new LevelEntity();
		newLevel.iLevel = iLevel;
		return newLevel;
	}
	
	public virtual void ShowLevelDB()
	{
		Debug.Log(PlayerPrefs.GetString(DBManager.DB_LEVEL_NAME));
	}
}
