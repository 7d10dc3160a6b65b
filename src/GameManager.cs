/*
 * Keeps one scene-wide GameManager, reached through Instance, that holds tuning values, mission
 * counters and the menu state other scripts read. ChangeGameStateTo notifies subscribers, then
 * records previous and current state; Update and SwipeControl use currentState to decide what
 * input does. Start seeds ten mission keys, Escape on the main menu opens the exit popup, and a
 * double tap spends one stored unicorn to run that power for unicronPowerDuration seconds before
 * DisableUnicornRun restores the player model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public int powerDuration = 7;
    public float jumpHeight=40;
    public float gravity=120;
    public float jetPackHeight=30;
    public float playerStartSpeed = 50;
    public float speedBoostDueToJetPack = 2;
    public float playerLeftRightSpeed = 30;
    public GameStats gameStats;
    public float gapBetweenCoins=6;
    public bool isOvenPlayed;
    public Vector4 platformCurveAmount;
    public int lastPlayedLevel;
    public NavigationManager navigationManager = new NavigationManager();
    public int unicronPowerDuration;
    public float[] lanePositions;
    public int numberOfUpperCoins;
    public string unlockItemFromLevel;
    public bool storeCalledForAd;
    private static GameManager instance;
    public int saveMeCount;

    private GameManager()
    {
    }

    /// <summary>
    /// Looks up the first GameManager in the loaded scenes on first access and caches it; if none
    /// exists the lookup yields null and is repeated on the next access.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if(instance == null)
            {
                instance = GameObject.FindObjectOfType<GameManager>() ;
            }
            return instance;
        }
    }
        /// <summary>
        /// Menu and screen states, separate from Game.GameState; BackToState passes a value's name
        /// to Application.LoadLevel, so in that use it must match a scene name.
        /// </summary>
        public enum GameState
    {
        MainMenu,
        STORE,
        RATEUSPOPUP,
        DOUBLETAPPOPUP,
        PAUSEMENU,
        HUDController,
        CharacterSelection,
        GameOver,
        HighScorePanel,
        MissionsPanel,
        DailyChallengePannel,
        ExitPopUp
    }
    public delegate void OnGameStateChange(GameState g);
    public event OnGameStateChange GameStateChanged;

    public GameState initialState;
    
    public GameState previousState;
    void HandleGameStateChanged(GameState g)
    {
    }
    /// <summary>
    /// Subscribers run before previousState and currentState change, so inside a handler
    /// currentState still holds the old state.
    /// </summary>
    public void ChangeGameStateTo(GameState g)
    {
        GameStateChanged(g);
        previousState = currentState;
        currentState = g;
    }
    /// <summary>
    /// currentState is taken from the inspector's initialState first. Destroy is deferred to the
    /// end of the frame, so on a second tagged GameManager the remaining lines still run.
    /// </summary>
    void Awake()
    {
        
        currentState = initialState;
        if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            Destroy(gameObject);
        }
            
        Instance.GameStateChanged += HandleGameStateChanged;

        Instance.isSoundPaused = false;
    }
    public bool storeBtnClicked;
    public Canvas uiRoot;
    public bool isUIStateDirty;
    public bool firstAdsForChartBost;
    public int spotCount;
    public int winorLosecount;
    public GameState currentState;
    public string currentLevel;

    public GoogleAnalyticsV4 googleAnalytics;
    void Start()
    {

        googleAnalytics.StartSession();
        makeUIDirtyState();
        // Sets Mission0 to Mission9 to locked only when the key is absent, so saved progress
        // survives later launches.
        for (int i = 0; i < 10; i++)
        {
            
           
                if (!PlayerPrefs.HasKey("Mission" + i))
                {
                     PlayerPrefs.SetString("Mission" + i, "locked");
                }
            
        }
      
    }

    public bool isFirstTimeAd;


    public int poperUpClick;

    public Text total_Coins_Text_MainMenu;
    /// <summary>
    /// Picks a random prefab and one of the first three lanes, 200 units ahead of the main camera
    /// on z; unlike PowerUpGenerator.GenerateRandomPower it neither checks nor sets
    /// isPowerOnScreen.
    /// </summary>
    public void PowerUpCreate()
    {
        pos = new Vector3(Instance.lanePositions[UnityEngine.Random.Range(0, 3)], -1.2f, Camera.main.transform.position.z + 200);
        Instantiate(PowerUpGenerator.instance.powerUps[UnityEngine.Random.Range(0,PowerUpGenerator.instance.powerUps.Length)], pos, Quaternion.identity);
    }
    public int missionThreeCounter;
    public int missionSixCounter;
    public int missionSevenCounter;
    public int missionEightCounter;
    public bool isGameOverRestart;
    private Vector3 pos;
    public bool isPaused;
    public bool isSoundPaused;
    public bool firstLevelComplete;
    public bool secondLevelComplete;
    public bool thirdLevelComplete;
    public bool fourthLevelComplete;
    public bool fifthLevelComplete;
    public bool sixthLevelComplete;

    void Update()
    {
        // Back on Android opens the exit popup only from the main menu, and shows an interstitial
        // there unless ads are removed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (currentState == GameManager.GameState.MainMenu)
            {
                MenuManager.Instance.PushMenu(GameManager.GameState.ExitPopUp);
                if (gameStats.RemoveAds == "False")
                    ConsoliAds.Instance.ShowInterstitial(3);
            }

        }
    }


    /// <summary>
    /// Keeps isUIStateDirty true for two seconds, after which stopUIDirtyState clears it.
    /// </summary>
    public void makeUIDirtyState()
    {
        isUIStateDirty = true;
        Invoke("stopUIDirtyState", 2);
    }
    public void TotalCoinsUpdate (int value)
    {
        total_Coins_Text_MainMenu.text = value.ToString();
    }
    void stopUIDirtyState()
    {
        isUIStateDirty = false;

    }

   
    public void OnDestroy()
    {
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
        {

        }
    }

    public void ConfigureLevelForState(GameState g)
    {

    }

    public void BackToState(GameState g)
    {
        // Loads the scene named by the enum value, e.g. GameState.MainMenu loads the scene
        // MainMenu.
        Application.LoadLevel(g.ToString());
    }

    void SetStateAndLoad(string name, GameState state)
    {
        Application.LoadLevel(name);
        Invoke("PushMenu", 0.1f);
        Debug.Log("SetStateAndLoad" + state);
    }

    void PushMenu()
    {
    }

    public void Destroy()
    {
    }

    public void OnDisable()
    {
    }
    /// <summary>
    /// Runs only with at least one stored unicorn while the player's Flying animation is not
    /// playing. With none stored it opens the buy popup; with one stored while flying it does
    /// nothing. Each activation spends one through GameStats, which writes PlayerPrefs at once, and
    /// restarts the timer, so a pending DisableUnicornRun is replaced rather than stacked.
    /// </summary>
    public void UnicornActiveOnDoubleTap()
    {
        if (Instance.gameStats.UnicornPurchase >= 1 && (PlayerScript.instance.playerFBX.GetComponent<Animation>().IsPlaying("Flying") == false))
        {
            HudController.Instance.doubleTapPowerBar.fillAmount = 1;

            if (Instance.gameStats.UnicornPurchase >= 1)
            {
                Instance.gameStats.UnicornPurchase--;
            }
            PlayerPowerManager.instance.isUnicornRunPower = true;
            girlsSittingOnUnicornAnim();
            PlayerScript.instance.playerFBX.gameObject.SetActive(false);
            CancelInvoke("DisableUnicornRun");
            Invoke("DisableUnicornRun", Instance.unicronPowerDuration);
        }
        else if (Instance.gameStats.UnicornPurchase < 1)
        {
            HudController.Instance.DoubleTapBuyerPopUpActive();
        }
    }

    /// <summary>
    /// Ends the unicorn run and resumes the player animation from the jetpack flag: Flying if the
    /// jetpack is still enabled, otherwise Run.
    /// </summary>
    void DisableUnicornRun()
    {
        HudController.Instance.doubleTapPower.SetActive(false);
        PlayerPowerManager.instance.isUnicornRunPower = false;
        HudController.Instance.doubleTapSpriteAnim.SetActive(false);
        PlayerScript.instance.playerFBX.gameObject.SetActive(true);
        if (PlayerPowerManager.instance.isJetpackEnabled)
        {
            PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Flying");
        }
        else
        {
            PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Run");
        }
    }
    void girlsSittingOnUnicornAnim()
    {
        for (int i = 0; i < GamePlayManager.instance.unicornGirls.Length; i++)
        {
            GamePlayManager.instance.unicornGirls[i].GetComponent<Animation>().Play("Flying");
        }
    }
}
