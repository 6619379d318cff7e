/*
 * Drives the main menu. Awake finds the persistent scene manager; Start reads the saved sound
 * preference into the shared MainManager, then updates the audio icon and the global listener
 * pause to match. Button handlers request a faded scene load, quit the application, or toggle
 * sound, which repeats the icon, save and apply steps.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainMenuManager : MonoBehaviour
{
    TemplateManager templateManager;
    PersistentSceneManager managerObject;
    private MainManager mainManager;
    private float fadeSpeed = 1.5f;


    /// <summary>
    /// This runs in Awake so that managerObject is ready when Start calls getMainManager.
    /// </summary>
    public virtual void Awake()
    {
        templateManager = new TemplateManager();
        managerObject = templateManager.GetMainObjectManager();
    }

    public virtual void Start()
    {
        mainManager = managerObject.getMainManager();
        mainManager.audioEnable = getSoundConfig();
        changeSoundConfigIcon(mainManager.audioEnable);
        applySoundConfig(mainManager.audioEnable);
    }


    public virtual void Update() { }



    public virtual void LoadGame()
    {
        managerObject.LoadWithFade("Level1");
    }

    public virtual void LoadMenu()
    {
        managerObject.LoadWithFade("MainMenu");
    }

    public virtual void LoadCredit()
    {
        managerObject.LoadWithFade("CreditScene");
    }

    public virtual void LoadRecord()
    {
        managerObject.LoadWithFade("RecordScene");
    }

    public virtual void LoadCustom()
    {
        managerObject.LoadWithFade("CustomScene");
    }

    public virtual void ExitGame()
    {
        Application.Quit();
    }

    public virtual void SoundConfig()
    {
        // The flag is kept on the MainManager held by the persistent manager, which outlives scene
        // loads.
        mainManager.audioEnable = !mainManager.audioEnable;

        changeSoundConfigIcon(mainManager.audioEnable);
        saveSoundConfig(mainManager.audioEnable);
        applySoundConfig(mainManager.audioEnable);
    }

    void changeSoundConfigIcon(bool enabled)
    {
        Sprite iconeAudio = null;

        if (enabled)
        {
            iconeAudio = Resources.Load<Sprite>("Icone/icone_audio_on");
            // If the sprite fails to load from Resources, the current icon is left unchanged.
            if (iconeAudio)
                GameObject.Find("AudioControl").GetComponent<Image>().overrideSprite = iconeAudio;
        }
        else
        {
            iconeAudio = Resources.Load<Sprite>("Icone/icone_audio_off");
            if (iconeAudio)
                GameObject.Find("AudioControl").GetComponent<Image>().overrideSprite = iconeAudio;
        }
    }

    void saveSoundConfig(bool enabled)
    {
        if (enabled)
            PlayerPrefs.SetInt("SOUND_ENABLED", 1);
        else
            PlayerPrefs.SetInt("SOUND_ENABLED", 0);
    }

    bool getSoundConfig()
    {
        // The default of 1 means a first run with no saved key starts with sound on, and any
        // nonzero stored value also counts as on.
        int soundConfig = PlayerPrefs.GetInt("SOUND_ENABLED", 1);
        Debug.Log(soundConfig);

        return soundConfig != 0;
    }

    void applySoundConfig(bool enabled)
    {
        // Pausing the AudioListener silences all audio at once rather than muting individual
        // sources.
        AudioListener.pause = !enabled;
    }
}
