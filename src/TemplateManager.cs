/*
 * Finds the persistent scene manager by searching the scene for the GameObject named
 * "MainObjectManager" on every call; GetCurrentManager goes one step further and returns that
 * manager's MainManager.
 */
using UnityEngine;

[System.Serializable]
public class TemplateManager
{
    public TemplateManager() { }



    public virtual PersistentSceneManager GetMainObjectManager()
    {
        GameObject objectMain = GameObject.Find("MainObjectManager");
        PersistentSceneManager objectManager = objectMain.GetComponent<PersistentSceneManager>();

        return objectManager;
    }

    public virtual MainManager GetCurrentManager()
    {
        GameObject objectMain = GameObject.Find("MainObjectManager");
        PersistentSceneManager objectManager = objectMain.GetComponent<PersistentSceneManager>();

        return objectManager.getMainManager();
    }
}
