/*
 * Handles the two end-screen buttons: each looks up the persistent scene manager at click time and
 * asks it for a faded load of either "MainMenu" or "Level1".
 */
using UnityEngine;


[System.Serializable]
public class ScreenSuccessEndSceneController : MonoBehaviour
{
    TemplateManager templateManager;

    public ScreenSuccessEndSceneController()
    {
        templateManager = new TemplateManager();
    }

    /* Use this for initialization */
    public virtual void Start()
    {
    }

    /* Update is called once per frame */
    public virtual void Update()
    {
    }

    public virtual void GoToHome()
    {
        PersistentSceneManager manager = templateManager.GetMainObjectManager();
        manager.LoadWithFade("MainMenu");
    }

    public virtual void Play()
    {
        PersistentSceneManager manager = templateManager.GetMainObjectManager();
        manager.LoadWithFade("Level1");
    }

    public virtual void Main()
    {
    }
}
