/*
 * Keeps a single scene-manager object alive across scene loads and offers a faded scene
 * transition. The first instance to Awake becomes the static Instance, resets the level to 1 and
 * is marked DontDestroyOnLoad; any later copy destroys its own GameObject. Start caches the
 * effects controller and audio sources, and writes the world-space screen extents into the shared
 * MainManager.
 */
using UnityEngine;


/* OBJETO PARA MANIPULAR OBJETOS DO JOGO */


[System.Serializable]
public class PersistentSceneManager : MonoBehaviour
{
    private MainManager mainManager;
    private EffectsController effectsController;
    private AudioSource[] audioSources;
    [System.NonSerialized]
    private static PersistentSceneManager Instance;


    public static PersistentSceneManager GetInstance()
    {
        return PersistentSceneManager.Instance;
    }

    public virtual void MainObjectManager()
    {
        if (PersistentSceneManager.Instance != null)
        {

        }
    }


    public virtual void Awake()
    {
        mainManager = MainManager.GetInstance();

        if (PersistentSceneManager.Instance == null)
        {
            mainManager.level = 1;
            PersistentSceneManager.Instance = this;

            DontDestroyOnLoad(transform.gameObject);
        }
        else
            Destroy(this.gameObject);
    }


    public virtual void Start()
    {
        effectsController = transform.GetComponent<EffectsController>();
        audioSources = GameObject.Find("Audio").GetComponents<AudioSource>();


        float cameraSize = GameObject.Find("MainCamera").GetComponent<Camera>().orthographicSize;
        // Orthographic size is half the visible height in world units, and multiplying it by the
        // aspect ratio gives half the visible width; for example, size 5 at 1920x1080 gives about
        // 8.89.
        mainManager.SCREEN_WIDTH = cameraSize * Screen.width / Screen.height;
        mainManager.SCREEN_HEIGHT = cameraSize;
    }



    public virtual MainManager getMainManager()
    {
        return mainManager;
    }



    public virtual void LoadWithFade(string name)
    {
        /* CONTROLE DE SOM E EFEITOS - INICIO ############################## */
        AudioSource sound = audioSources[1];
        sound.Play();

        // The scene load is deferred to the onEffectIn callback, so it happens when the effects
        // controller invokes that callback, not at this call.
        effectsController.onEffectIn = () =>
        {
            Application.LoadLevel(name);
        };
        effectsController.invokeFadeEffect("FadeToBlack");
        /* CONTROLE DE SOM E EFEITOS - FIM ################################# */

        /*  CONTROLAR TRANSICAO DE CENAS ################################## */
        effectsController.invokeFadeEffect("FadeToTransp");
    }

    public virtual void Main()
    {
    }
}
