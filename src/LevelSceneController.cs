/*
 * When the level scene wakes, fetches the persistent manager through a TemplateManager, takes its
 * level and DB managers, tells the DB manager to show and work with the level data, sets its
 * current level, and stores a new level entity on the level manager. Start then records the
 * level's start time.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSceneController : MonoBehaviour {
  private TemplateManager templateManager;
  private PersistentSceneManager managerObject;
  private LevelSceneManager levelSceneManager;
  private DBManager dbManager;

  public LevelSceneController() {
    templateManager = new TemplateManager();
  }

  public virtual void Awake() {
    managerObject = templateManager.GetMainObjectManager();
    levelSceneManager = managerObject.getMainManager().GetLevelManager();
    dbManager = managerObject.getMainManager().GetDBManager();
    dbManager.ShowLevelDB();
    dbManager.WorkWithLevel();
    // The current level index is set on the DB manager before NewLevelEntity receives the same
    // index.
    dbManager.SetCurrentLevel(levelSceneManager.iCurrentLevel);
    levelSceneManager.levelEntity = dbManager.NewLevelEntity(levelSceneManager.iCurrentLevel);
    // The entity keeps its index from the DB manager, and its strLevel is then set to the level
    // manager's current name.
    levelSceneManager.levelEntity.strLevel = levelSceneManager.sCurrentLevel;
  }

  public virtual void Start() {
    // Start runs after Awake, so levelSceneManager is already assigned here.
    levelSceneManager.current_init_time = Time.time;
  }

  public virtual void Update() {
  }
}
