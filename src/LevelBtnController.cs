/*
 * Handles a level-select button. Start looks up the scene manager and the level manager through
 * TemplateManager. Each load method then records this button's level_index and level_name on the
 * level manager before LoadWithFade opens the scene of that name.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelBtnController : MonoBehaviour
{
	private TemplateManager templateManager;
	
	public int level_index = 0;
	
	public string level_name = null;
	
	private PersistentSceneManager managerObject;
	
	private LevelSceneManager levelSceneManager;

	public LevelBtnController()
	{
		this.templateManager = new TemplateManager();
	}
	
	public virtual void Start()
	{
		this.managerObject = templateManager.GetMainObjectManager();
		this.levelSceneManager = managerObject.getMainManager().GetLevelManager();
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void LoadLevelScene()
	{
		// These are set before loading so the next scene can read which level was chosen. Both
		// load methods do exactly the same steps.
		this.levelSceneManager.iCurrentLevel = this.level_index;
		this.levelSceneManager.sCurrentLevel = this.level_name;
		this.managerObject.LoadWithFade(this.level_name);
	}
	
	public virtual void LoadCurrentLevelScene()
	{
		this.levelSceneManager.iCurrentLevel = this.level_index;
		this.levelSceneManager.sCurrentLevel = this.level_name;
		this.managerObject.LoadWithFade(this.level_name);
	}
}
