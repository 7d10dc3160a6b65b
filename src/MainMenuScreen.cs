/*
 * Runs the main menu. Start shows the character model and texture from the saved skin, applies the
 * saved mute setting and fills the coin and score labels. It also pulses the daily challenge and
 * mission buttons according to stored progress. Button callbacks push other menu states through
 * MenuManager, toggle sound, show ads or start a run. A rewarded-video handler stays attached only
 * while the menu is enabled and adds 200 coins each time it fires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScreen : BaseMenu
{

    #region PublicVariables
    /// <summary>
    /// Index 0 shows the coin total and index 1 the high score; other panels write index 0 when
    /// coins change.
    /// </summary>
    public Text[] lifeTimecoins;
    

    public TransitionMove[] btns;
    public Image _SoundImage;
    public Sprite _SoundOffSprite;
    public Sprite _SoundOnSprite;
    int count = 0;
    /// <summary>
    /// Tracks whether the slide-out buttons are open; MenuBtnCallBack flips it and plays the
    /// transitions forward or in reverse to match.
    /// </summary>
    bool isOn = false;

    public GameObject playBtn;
	public GameObject mainitmes;
    #endregion
	public Text highScoretext;
    public GameObject videoAdsPopUp;
    public GameObject characterSelectPanel;

    public GameObject mainMenuGirl1, mainMenuGirl2,mainMenuGirl3;

    public GameObject doulbeTapClick;
    public GameObject doulbeBuyerBtn;
    public GameObject doubleTapStoreBtn;
    public GameObject missionBtn;
    public GameObject dailyChallengeBtn;
    public GameObject missionCompleteSplash;
    public GameObject doneParticle;
    public Text unicornPurchaseNo;

    GameObject player1, player2,player3;
    GameObject selectionPanel;
    public GameObject exitPopUp;

    /// <summary>
    /// True means unmuted. Sound() flips it and saves the matching "True" or "False" string.
    /// </summary>
    bool _soundOn = true;

    private static MainMenuScreen instance;

    public Material CurrentPlayerActive;
    public List<Texture> Colors;                         // All possible colors.




    private MainMenuScreen() { }

    public static MainMenuScreen Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<MainMenuScreen>();
            return instance;
        }
    }

    /// <summary>
    /// Registers this menu, so the panels pushed over it (missions, daily challenge, store) still
    /// reach it while it is hidden.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // This is paired with the removal in OnDisable, so a hidden menu gets no reward callbacks
        // and re-enabling it does not attach the handler twice.
        ConsoliAds.onRewardedVideoAdCompletedEvent += RewardAfterVideo;
    }
    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= RewardAfterVideo;
    }



    public void RewardedBtnClick()
    {
        // The video is requested first. If none is available, the popup shows for 0.3 seconds.
        ConsoliAds.Instance.ShowRewardedVideo(6);

        if (!ConsoliAds.Instance.IsRewardedVideoAvailable(6))
        {
            videoAdsPopUp.SetActive(true);
            Invoke("disableAdsPopUp", 0.3f);
        }
    }

    void disableAdsPopUp()
    {
        videoAdsPopUp.SetActive(false);
    }

    void RewardAfterVideo()
    {
        GameManager.Instance.gameStats.CoinsCount += 200;
        lifeTimecoins[0].text = GameManager.Instance.gameStats.CoinsCount.ToString();
    }

    void Start()
    {
        // character selection
			int selectSkinIndex = GameManager.Instance.gameStats.PlayerSelect;
				// Indexes above 3 are clamped to 3. Indexes 0 to 2 show the first model with the
				// Colors texture at that index, and 3 shows the second model. A negative index
				// matches no case and leaves both models as they were.
				if (selectSkinIndex > 3) {
						selectSkinIndex = 3;
				}
				switch (selectSkinIndex) {
				case 0:
						mainMenuGirl1.SetActive (true);
						mainMenuGirl2.SetActive (false);
					CurrentPlayerActive.mainTexture = Colors [0];
						break;

				case 1:
						mainMenuGirl1.SetActive (true);
						mainMenuGirl2.SetActive (false);
					CurrentPlayerActive.mainTexture = Colors [1];
						break;

				case 2:
						mainMenuGirl1.SetActive (true);
						mainMenuGirl2.SetActive (false);
					CurrentPlayerActive.mainTexture = Colors [2];
						break;

				case 3:
						mainMenuGirl1.SetActive (false);
						mainMenuGirl2.SetActive (true);
						break;

				case 4:
						mainMenuGirl1.SetActive (false);
						mainMenuGirl2.SetActive (true);
						break;
				}
				SoundManager.Instance.otherLoop.Stop ();
		highScoretext.text = "" + GameManager.Instance.gameStats.HighScore.ToString();

        SoundManager.Instance.Play_BGM(SoundManager.Instance.bgm);
        SoundManager.Instance.BGM.volume = 0.4f;


        // The saved sound flag is the string "False". _soundOn follows it, so the first Sound()
        // press then unmutes.
        if (GameManager.Instance.gameStats.IsSoundOn == "False")
        {
            _soundOn = false;
            _SoundImage.sprite = _SoundOffSprite;
            SoundManager.Instance.oneshot.mute = true;
            SoundManager.Instance.otherLoop.mute = true;
            SoundManager.Instance.BGM.mute = true;

        }

        // The menu sets a far clip plane of 10000 and turns fog off.
        GamePlayManager.instance.mainCamera.GetComponent<Camera>().farClipPlane=10000;
        RenderSettings.fog = false;

		// life time coins text
		lifeTimecoins[0].text = GameManager.Instance.gameStats.CoinsCount.ToString ();
        lifeTimecoins[1].text = GameManager.Instance.gameStats.HighScore.ToString();

        GameManager.Instance.googleAnalytics.LogScreen("Main Menu");

        // Order matters here: a pulse started for a finished daily task is switched off again when
        // the reward state is 2, meaning already claimed.
        if (ScriptDontDestory.Instance.isDailyTaskComplete)
        {
            dailyChallengeBtn.GetComponent<TransitionScale>().enabled = true;
            dailyChallengeBtn.GetComponent<TransitionScale>().playForward();
        }
        if (GameManager.Instance.gameStats.RewardDailyChallenge == 2)
        {
            dailyChallengeBtn.GetComponent<TransitionScale>().enabled = false;
        }

        // Missions 0 to 10 are scanned in order. The pulse shows while any mission is "Unlocked";
        // a "Completed" one turns it off only when no unlocked one came before.
        bool anyUnlocked = false;
        for (int i = 0; i < 11; i++)
        {
            string value = PlayerPrefs.GetString("Mission" + i);
            switch (value)
            {
                case "locked":
                    break;

                case "Unlocked":
                    anyUnlocked = true;
                    Instance.missionBtn.GetComponent<TransitionScale>().enabled = true;
                    Instance.missionCompleteSplash.SetActive(true);
                    Instance.missionBtn.GetComponent<TransitionScale>().playForward();
                    break;

                case "Completed":
                    if (anyUnlocked) break;
                    Instance.missionBtn.GetComponent<TransitionScale>().enabled = false;
                    Instance.missionCompleteSplash.SetActive(false);
                    break;
            }
           
        }
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    #region PointerClick

    public void PlayButtonClicked()
    {
        // A run only starts from the MainMenu state, so clicks made once the state has left
        // MainMenu do nothing.
        if (GameManager.Instance.currentState == GameManager.GameState.MainMenu)
        {
            mainitmes.SetActive(false);
            SoundManager.Instance.Play_OneShot(SoundManager.Instance._buttonClickSound);
            GameStartAfterAnim();
        }

    }

    void ShowAds()
    {


        // Interstitials appear only when RemoveAds is the string "False"; any other stored text
        // skips them.
        if (GameManager.Instance.gameStats.RemoveAds == "False")
        {
          ConsoliAds.Instance.ShowInterstitial(0);
        }

    }

    void GameStartAfterAnim()
    {
        // An ad is requested, the platform start runs, the player is activated and HUDController
        // is pushed, which is the state the follow camera checks before it moves.
        ShowAds(); 
        PlatformManager.instance.gameStartFunction();

        GamePlayManager.instance.player.SetActive(true);
        
        MenuManager.Instance.PushMenu(GameManager.GameState.HUDController);
    }

    public void MenuBtnCallBack()
    {
        if (!isOn)
        {
            foreach (TransitionMove go in btns)
            {
                go.playForward();
            }

            isOn = true;
        }
        else
        {
            foreach (TransitionMove go in btns)
            {
                go.playReverse();
            }

            isOn = false;
        }
    }

    public void Sound()
    {
        if (_soundOn)
        {
            _soundOn = false;
            _SoundImage.sprite = _SoundOffSprite;
            SoundManager.Instance.oneshot.mute = true;
            SoundManager.Instance.otherLoop.mute = true;
            SoundManager.Instance.BGM.mute = true;
            GameManager.Instance.gameStats.IsSoundOn = "False";
        }
        else
        {
            SoundManager.Instance.oneshot.mute = false;
            SoundManager.Instance.otherLoop.mute = false;
            SoundManager.Instance.BGM.mute = false;
            _SoundImage.sprite = _SoundOnSprite;
            _soundOn = true;
            GameManager.Instance.gameStats.IsSoundOn = "True";
        }
    }

    public void CharacterSelectCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.CharacterSelection);
    }

    public void LikeBtnCallBack()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.megusgames.cat.run.pet");
    }

    public void MoreGamesBtnCallBack()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Lanletra+Games");
    }

    public void RemoveAdsCallBack()
    {
        InAppPurchases.Instance.purchaseRemoveAds();
    }

    public void LeaderBordCall()
    {
        GoogleGameCenter.Instance.OnGPSShowScoreClicked();
    }

    public void DoubleTapPowerCallBack()
    {
        doulbeTapClick.SetActive(true);
    }

    public void StoreCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.STORE);
        // Uses the same RemoveAds string check as ShowAds, with a different ad placement.
        if (GameManager.Instance.gameStats.RemoveAds == "False")
            ConsoliAds.Instance.ShowInterstitial(4);
    }

    public void DoubleTapStoreBtnCallBack()
    {
        doulbeTapClick.SetActive(false);
    }

    public void MissionsBtnCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.MissionsPanel);
    }

    public void DailyChallengeBtnCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.DailyChallengePannel);
    }


    #endregion
}
