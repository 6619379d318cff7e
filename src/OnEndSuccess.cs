/*
 * Fills the level-complete screen. Start reads the stored best score for the current level, saves
 * the finished run through EndLevelSuccess, reloads the store from PlayerPrefs and reads the best
 * again. setDataView then shows the run score, the stored best, the grave images that best unlocks
 * and a NewPower notice.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class OnEndSuccess : MonoBehaviour
{	
	private TemplateManager templateManager;
	
	private PersistentSceneManager managerObject;
	
	private LevelSceneManager levelSceneManager;
	
	private DBManager dbManager;

	public OnEndSuccess()
	{
		this.templateManager = new TemplateManager();
	}
	
	public virtual void Start()
	{
		
		this.managerObject = templateManager.GetMainObjectManager();
		this.levelSceneManager = managerObject.getMainManager().GetLevelManager();
		this.dbManager = managerObject.getMainManager().GetDBManager();
		LevelEntity dbLevelEntity = this.dbManager.GetDBLevelEntity(this.levelSceneManager.iCurrentLevel);
		// The old best is captured before EndLevelSuccess saves, because the save can raise the
		// stored best and the notice compares the run against the old value.
		int current_db_score = dbLevelEntity.best_score;
		this.levelSceneManager.EndLevelSuccess(this.managerObject);
		this.dbManager.WorkWithLevel();
		dbLevelEntity = this.dbManager.GetDBLevelEntity(this.levelSceneManager.iCurrentLevel);
		this.setDataView(this.levelSceneManager.levelEntity, dbLevelEntity, current_db_score);
	}
	
	public virtual void Update()
	{ 
	}
	
	public virtual void setDataView(LevelEntity levelEntity, LevelEntity dbLevelEntity, int current_db_score)
	{
		GameObject.Find("TextScore").GetComponent<Text> ().text = (levelEntity.best_score).ToString();
		GameObject.Find("TextBestScore").GetComponent<Text> ().text = (dbLevelEntity.best_score).ToString();
		if (dbLevelEntity.best_score >= 30)
		{
			GameObject.Find("Grave1").GetComponent<Image> ().enabled = true;
		}
		if (dbLevelEntity.best_score >= 80)
		{
			GameObject.Find("Grave2").GetComponent<Image> ().enabled = true;
		}
		if (dbLevelEntity.best_score >= 100)
		{
			GameObject.Find("Grave3").GetComponent<Image> ().enabled = true;
		}
		// The notice shows when the run beats the old best and crosses a 35, 70 or 100 mark that
		// the old best had not reached. An old best of 60 with a run of 75 shows it; an old best
		// of 80 with a run of 90 does not.
		if (levelEntity.best_score > current_db_score)
		{
			if ((levelEntity.best_score >= 100) && current_db_score < 100)
			{
				GameObject.Find("NewPower").GetComponent<Text>().enabled = true;
			}
			else if ((levelEntity.best_score >= 70) && current_db_score < 70)
			{
				GameObject.Find("NewPower").GetComponent<Text>().enabled = true;
			}
			else if ((levelEntity.best_score >= 35) && current_db_score < 35)
			{
				GameObject.Find("NewPower").GetComponent<Text>().enabled = true;
			}
		}
	}
	
	public virtual void ShowAds()
	{
	}
}
