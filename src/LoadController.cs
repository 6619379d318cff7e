/*
 * Menu button handlers: each Load method asks the persistent manager to fade to a fixed scene
 * name, and ExitGame quits the application. The TemplateManager is created in Start, so these
 * handlers need Start to have run first.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadController : MonoBehaviour {
  private TemplateManager templateManager;

  public LoadController() {
  }

  public virtual void Start() {
    templateManager = new TemplateManager();
  }

  public virtual void Update() {
  }

  public virtual void LoadGame() {
    // The persistent manager is looked up again on every call instead of being stored.
    PersistentSceneManager manager = templateManager.GetMainObjectManager();
    manager.LoadWithFade("Level1");
  }

  public virtual void LoadMenu() {
    PersistentSceneManager manager = templateManager.GetMainObjectManager();
    manager.LoadWithFade("MainMenu");
  }

  public virtual void LoadCredit() {
    PersistentSceneManager manager = templateManager.GetMainObjectManager();
    manager.LoadWithFade("CreditScene");
  }

  public virtual void LoadRecord() {
    PersistentSceneManager manager = templateManager.GetMainObjectManager();
    manager.LoadWithFade("RecordScene");
  }

  public virtual void ExitGame() {
    // Application.Quit has no effect when run inside the Unity Editor.
    Application.Quit();
  }
}
