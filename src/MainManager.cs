/*
 * Process-wide holder built by its static initializer and reached through GetInstance. It lazily
 * creates one LevelSceneManager and one DBManager, reuses them on later calls, and formats play
 * times.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class MainManager
{	
	[NonSerialized()]
	private static MainManager _instance = new MainManager();
	
	public float SCREEN_WIDTH;
	
	public float SCREEN_HEIGHT;
	
	public static MainManager GetInstance()
	{
		return MainManager._instance;
	}
	
	public int level;

	public bool audioEnable;

	private MainManager()
	{
		this.audioEnable= true;
		// _instance is still null while the static initializer runs this constructor, so the log
		// appears only for a later instance.
		if (_instance != null)
		{
			Debug.Log("Singleton class");
		}
	}
	
	private LevelSceneManager levelSceneManager;
	
	private DBManager dbManager;

	public virtual LevelSceneManager GetLevelManager()
	{
		if (this.levelSceneManager == null)
		{
			this.levelSceneManager = new LevelSceneManager();
		}
		return this.levelSceneManager;
	}

	public virtual DBManager GetDBManager()
	{
		if (this.dbManager == null)
		{
			this.dbManager = new DBManager();
		}
		return this.dbManager;
	}

	public virtual string GetFormatTime(float timer)
	{
		// Seconds are split into whole minutes and remaining whole seconds, with fractions
		// dropped: 125.7 gives 2 and 5, formatted as "2:05".
		int intTime = Mathf.FloorToInt(timer / 60f);
		int decTime = Mathf.FloorToInt(timer - (intTime * 60));
		return string.Format("{0:0}:{1:00}", intTime, decTime);
	}
}
