/*
 * Runs the power selection screen. Start loads the level store and enables the power images that
 * the current level's best score unlocks. Each SetPower method saves one PowerManager constant to
 * PlayerPrefs and shows a "Chosen" message, which Update hides about one second later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PowerController : MonoBehaviour
{
	private float time_power_message = 1;
	
	private bool time_power_selected = false;
	
	private TemplateManager templateManager = new TemplateManager();
	
	private PersistentSceneManager managerObject;
	
	private LevelSceneManager levelSceneManager;
	
	private DBManager dbManager;

	public virtual void Start()
	{
		this.managerObject = templateManager.GetMainObjectManager();
		this.levelSceneManager = managerObject.getMainManager().GetLevelManager();
		this.dbManager = managerObject.getMainManager().GetDBManager();
		this.dbManager.WorkWithLevel();
		LevelEntity dbLevelEntity = this.dbManager.GetDBLevelEntity(levelSceneManager.iCurrentLevel);
		this.disableBtn(dbLevelEntity);
	}

	public virtual void Update()
	{
		if (this.time_power_selected)
		{
			time_power_message -= Time.deltaTime;
			if (time_power_message >= 0)
			{
			}
			else
			{
				this.ClearMessagePowerSelected();
			}
		}
	}
	
	public virtual void disableBtn(LevelEntity dbLevelEntity)
	{
		GameObject.Find("Power1").GetComponent<Image> ().enabled = true;
		// Power1 is always shown, and each further image needs a higher best: a best of 72 shows
		// Power1 to Power3, and 100 or more shows all four.
		if (dbLevelEntity.best_score >= 35)
		{
			GameObject.Find("Power2").GetComponent<Image> ().enabled = true;
		}
		if (dbLevelEntity.best_score >= 70)
		{
			GameObject.Find("Power3").GetComponent<Image> ().enabled = true;
		}
		if (dbLevelEntity.best_score >= 100)
		{
			GameObject.Find("Power4").GetComponent<Image> ().enabled = true;
		}
	}
	
	/// <summary>
	/// Method order does not follow the constants' values: SetPowerOne saves 2 and SetPowerTwo
	/// saves 1.
	/// </summary>
	public virtual void SetPowerOne()
	{
		PowerManager.SavePower(PowerManager.POWER_SMOKE_ONE);
		this.ShowMessagePowerSelected();
	}
	
	public virtual void SetPowerTwo()
	{
		PowerManager.SavePower(PowerManager.POWER_EXPLOSION_ONE);
		this.ShowMessagePowerSelected();
	}
	
	public virtual void SetPowerThree()
	{
		PowerManager.SavePower(PowerManager.POWER_CUT_ONE);
		this.ShowMessagePowerSelected();
	}
	
	public virtual void SetPowerFour()
	{
		PowerManager.SavePower(PowerManager.POWER_CUT_TWO);
		this.ShowMessagePowerSelected();
	}
	
	public virtual void ShowMessagePowerSelected()
	{
		// Presses made while the message is up still save the new power, but they do not restart
		// the one-second timer.
		if (!this.time_power_selected)
		{
			GameObject.Find("Chosen").GetComponent<Text>().text = "The power was absorbed";
			GameObject.Find("Chosen").GetComponent<Text>().enabled = true;
			this.time_power_selected = true;
		}
	}
	
	public virtual void ClearMessagePowerSelected()
	{
		GameObject.Find("Chosen").GetComponent<Text>().enabled = false;
		this.time_power_message = 1;
		this.time_power_selected = false;
	}
}
