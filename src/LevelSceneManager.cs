/*
 * Holds the state of the level being played: its index and name, the run's LevelEntity, and its
 * start and end times. A static table maps level numbers 1 to 10 to scene names. EndLevelSuccess
 * hands the run to DBManager for merging and saving.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelSceneManager
{
	[NonSerialized()]
	public static Boo.Lang.Hash levels = new Boo.Lang.Hash {
		{1, "Level1"},
		{2, "Level2"},
		{3, "Level3"},
		{4, "Level4"},
		{5, "Level5"},
		{6, "Level6"},
		{7, "Level7"},
		{8, "Level8"},
		{9, "Level9"},
		{10, "Level10"}
	};
	
	public LevelEntity levelEntity;
	
	public int iCurrentLevel;
	
	public string sCurrentLevel = null;
	
	public float current_init_time;
	
	public float current_final_time;

	public virtual void ShowDebugLevelEntity(LevelEntity level)
	{
		UnityEngine.Debug.Log("iLevel: " + level.iLevel + "\n");
		UnityEngine.Debug.Log("strLevel: " + level.strLevel + "\n");
		UnityEngine.Debug.Log("best_score: " + level.best_score + "\n"); 
	}

	public virtual float getGameTime()
	{
		return this.current_final_time - this.current_init_time;
	}

	public virtual void EndLevelSuccess(PersistentSceneManager managerObject)
	{
		UnityEngine.Debug.Log("EndLevelSuccess"); 
		DBManager dbManager = managerObject.getMainManager().GetDBManager();
		// Merging must come before SaveLevelsDB, because the save writes the node that
		// SetLevelEntity just filled. levelEntity must be set before this call.
		dbManager.SetLevelEntity(this.levelEntity);
		dbManager.SaveLevelsDB();
	}
}
