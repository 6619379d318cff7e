/*
 * Runs the tap-the-character game loop from FixedUpdate, switching on gameType. While the
 * character is on screen, timeOnScreen counts down and mouse or touch hits are checked. A hit
 * spawns the selected power effect, hides the character, adds a point and switches to the out
 * state. After timeOutScreen elapses, the character reappears at a random position. When on-screen
 * time runs out, a faded load of "GameOver" is requested once and the state parks. Each hit
 * shortens both timers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player : MonoBehaviour
{
    TemplateManager templateManager;
    PersistentSceneManager managerObject;
    private LevelSceneManager levelSceneManager;
    private JoystickManager joystickManager;

    /// <summary>
    /// These are the states of gameType; TYPE_GAME_OVER has no branch in FixedUpdate, so reaching
    /// it stops all per-step work.
    /// </summary>
    private static int TYPE_GAME_ON = 1;
    private static int TYPE_GAME_OUT = 2;
    private static int TYPE_GAME_END = 3;
    private static int TYPE_GAME_OVER = 4;
    private bool isDesktop;



    public Transform player;
    private Animator animator;
    Vector3 wp;
    Vector2 newTouchPos;
    Vector2 touchPos;
    bool aTouch = false;


    /// <summary>
    /// Each limit is the duration for the next round, and each matching current value is the
    /// countdown that is reset from it after a hit.
    /// </summary>
    private float timeLimitOnScreen = 4.3f;
    private float timeOnScreen = 4.3f;
    private float timeLimitOutScreen = 1.5f;
    private float timeOutScreen = 1.5f;
    private bool objectTouched = false;
    private float decreaseTimeOut = 0.1f;
    private float decreaseTimeOn = 0.05f;

    private int gameType = TYPE_GAME_ON;
    [System.NonSerialized]
    private static float SCREEN_WIDTH;
    [System.NonSerialized]
    private static float SCREEN_HEIGHT;

    /* POWER 1 */
    public GameObject effectExplosionOneDest;

    /* POWER 2 */
    public GameObject effectSmokeOneDest;

    /* POWER 3 */
    public GameObject effectCutOneDest;

    /* POWER 4 */
    public GameObject effectCutTwoDest;


    int power_selected;
    int player_enemy_selected;

    public Player()
    {
        templateManager = new TemplateManager();
        joystickManager = new JoystickManager();
        // The result is cached once, and PlayGame uses it to choose between mouse input and touch
        // input.
        isDesktop = joystickManager.isDesktop();
    }


    public virtual void Start()
    {
        // This must run before the Animator lookup because it may replace player with the
        // "player2" transform.
        SetPlayerEnemy();

        animator = player.GetComponent<Animator>();
        managerObject = this.templateManager.GetMainObjectManager();
        this.levelSceneManager = this.managerObject.getMainManager().GetLevelManager();

        float cameraSize = GameObject.Find("MainCamera").GetComponent<Camera>().orthographicSize;
        // Half the sprite's size is subtracted from the visible half-extents so that a centred
        // position keeps the character inside the view.
        SCREEN_WIDTH = (cameraSize * Screen.width / Screen.height) - player.GetComponent<Renderer>().bounds.size.x / 2;
        SCREEN_HEIGHT = cameraSize - player.GetComponent<Renderer>().bounds.size.y / 2;

        power_selected = PowerManager.GetPower();
    }

    /*  DEFINE O PERSONAGEM DO JOGO A SER EXIBIDO NA TELA ##############################   */
    public virtual void SetPlayerEnemy()
    {
        player_enemy_selected = PlayerEnemyManager.GetPlayerEnemy();

        // Any value other than the two known choices falls back to keeping "player", the same as
        // choice one.
        if (player_enemy_selected == PlayerEnemyManager.PLAYER_ENEMY_ONE)
        {
            Destroy(GameObject.Find("player2"));
        }
        else if (player_enemy_selected == PlayerEnemyManager.PLAYER_ENEMY_TWO)
        {
            Destroy(GameObject.Find("player"));
            player = GameObject.Find("player2").transform;
        }
        else
        {
            Destroy(GameObject.Find("player2"));
        }
    }

    public virtual void FixedUpdate()
    {
        if (gameType == TYPE_GAME_ON)
        {
            CheckTimeOn();
            PlayGame();
        }
        else if (gameType == TYPE_GAME_OUT)
        {
            WaitGame();
        }
        else if (gameType == TYPE_GAME_END)
        {
            managerObject.LoadWithFade("GameOver");
            // Moving straight to TYPE_GAME_OVER means LoadWithFade is requested only once instead
            // of on every physics step.
            gameType = TYPE_GAME_OVER;
        }
    }

    public virtual void WaitGame()
    {
        timeOutScreen -= Time.deltaTime;
        if (timeOutScreen <= 0)
        {
            // Clearing objectTouched re-arms executeTouchAction for the new round.
            objectTouched = false;
            player.GetComponent<Renderer>().enabled = true;
            TransformScene();
            gameType = TYPE_GAME_ON;
            animator.SetBool("touched", false);
        }
    }

    public virtual void TransformScene()
    {
        float axis_X = Random.Range(-SCREEN_WIDTH / 2, SCREEN_WIDTH);
        float axis_Y = Random.Range(-SCREEN_HEIGHT / 2, SCREEN_HEIGHT);

        Vector3 objectPositioned = new Vector3(axis_X, axis_Y, player.position.z);
        // The position is applied to this component's own transform, while z is copied from
        // player.
        transform.position = objectPositioned;
    }

    public virtual void PlayGame()
    {
        if (isDesktop == true)
        {
            aTouch = Input.GetMouseButton(0);
            touchPos = Input.mousePosition;

            if (aTouch == true)
            {
                wp = Camera.main.ScreenToWorldPoint(touchPos);
                newTouchPos = new Vector2(wp.x, wp.y);

                // A hit means the 2D collider found at the pointer's world point is the
                // character's own collider.
                if (player.GetComponent<Collider2D>() == Physics2D.OverlapPoint(newTouchPos))
                    executeTouchAction();
            }
        }
        else
        {
            aTouch = Input.touchCount > 0;

            /* PROCESSAMENTO DOS TOQUES NA TELA - INICIO */
            if (aTouch == true)
            {
                /* Processar todos os toques biding */
                for (int i = 0; i < Input.touchCount; i++)
                {
                    touchPos = Input.GetTouch(i).position;
                    wp = Camera.main.ScreenToWorldPoint(touchPos);
                    newTouchPos = new Vector2(wp.x, wp.y);

                    if (player.GetComponent<Collider2D>() == Physics2D.OverlapPoint(newTouchPos))
                        executeTouchAction();

                    /* MODO MULTI TOUCH */
                    if (i == 2)
                        return;
                }
            }
        }
        /* PROCESSAMENTO DOS TOQUES NA TELA - FIM */
    }
    /* controle para deteccao de toques nos elementos de tela */

    public virtual void executeTouchAction()
    {
        animator.SetBool("touched", true);

        // objectTouched ensures that only the first hit in a round scores, even while the pointer
        // stays down across several physics steps.
        if (objectTouched == false)
        {
            objectTouched = true;
            InvokePower();
            controlGameTouchSuccess();
            reajustGameSucess();
        }
    }

    public virtual void InvokePower()
    {
        if (power_selected == PowerManager.POWER_EXPLOSION_ONE)
        {
            Instantiate(effectExplosionOneDest, transform.position, effectExplosionOneDest.transform.rotation);
        }
        else if (power_selected == PowerManager.POWER_SMOKE_ONE)
        {
            Instantiate(effectSmokeOneDest, transform.position, effectSmokeOneDest.transform.rotation);
        }
        else if (power_selected == PowerManager.POWER_CUT_ONE)
        {
            Instantiate(effectCutOneDest, transform.position, effectCutOneDest.transform.rotation);
        }
        else if (power_selected == PowerManager.POWER_CUT_TWO)
        {
            Instantiate(effectCutTwoDest, transform.position, effectCutTwoDest.transform.rotation);
        }
        else
        {
            // Unknown power values fall back to the smoke effect.
            Instantiate(effectSmokeOneDest, transform.position, effectSmokeOneDest.transform.rotation);
        }
    }

    public virtual void InvokeSuperPower()
    {
    }

    public virtual IEnumerator ExecuteAfterTouch(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }





    public virtual void reajustGameSucess()
    {
        // Starting at 4.3 and dropping 0.05 per hit, the on-screen limit reaches about 0.95 after
        // roughly 67 hits; after that it drops by 0.01 per hit.
        if (timeLimitOnScreen > 0.95f)
        {
            timeLimitOnScreen -= decreaseTimeOn;
            timeOnScreen = timeLimitOnScreen;
        }
        else
        {
            timeLimitOnScreen -= 0.01f;
            timeOnScreen = timeLimitOnScreen;
        }


        // The off-screen wait drops by 0.1 per hit from 1.5 and stops shrinking once it is at or
        // below 0.1, after about 14 hits.
        if (timeLimitOutScreen > 0.1f)
        {
            timeLimitOutScreen -= decreaseTimeOut;
            timeOutScreen = timeLimitOutScreen;
        }
        else
        {
            timeOutScreen = timeLimitOutScreen;
        }
    }

    public virtual void controlGameTouchSuccess()
    {
        player.GetComponent<Renderer>().enabled = false;
        addScore();

        gameType = TYPE_GAME_OUT;
    }

    public virtual void addScore()
    {
        // best_score on the level entity serves as the running score here, and it is echoed to the
        // "TextScore" label.
        levelSceneManager.levelEntity.best_score = levelSceneManager.levelEntity.best_score + 1;

        GameObject.Find("TextScore").GetComponent<UnityEngine.UI.Text>().text =
              levelSceneManager.levelEntity.best_score.ToString();
    }

    public virtual void CheckTimeOn()
    {
        timeOnScreen -= Time.deltaTime;

        if (timeOnScreen <= 0)
        {
            gameType = TYPE_GAME_END;
            // The moment the game ended is stored on the level manager as Time.time.
            levelSceneManager.current_final_time = Time.time;
        }
    }

}
