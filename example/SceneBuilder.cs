// Builds the scene "MainMenu" in code, as the engine's scene file would hold it: every object and
// component where the scripts expect it, inspector fields set, blank placeholder art and sounds.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class SceneBuilder
{
    /// <summary>
    /// The same name is registered here and passed to Host.Start, which ties the scene to Build.
    /// </summary>
    public const string MainMenu = "MainMenu";
    /// <summary>
    /// Lane x positions 6 apart. GameManager receives this same array instance, so a change made
    /// through either reference is seen by both.
    /// </summary>
    public static readonly float[] Lanes = { -6f, 0f, 6f };
    /// <summary>
    /// The daily-challenge words. Each letter gets its own pickup prefab, and the letter image row
    /// is sized to the longest word, which is four for "JUMP".
    /// </summary>
    public static readonly string[] Words = { "RUN", "JUMP" };

    public static void Register()
    {
        // Only registers Build under the name; nothing is built until the host starts the scene.
        Host.RegisterScene(MainMenu, Build);
    }

    static GameObject Obj(string name, Transform parent, Vector3 at = default(Vector3), bool active = true, string tag = null, bool ui = false)
    {
        // A UI object gets its RectTransform at creation, because AddComponent cannot swap a plain
        // Transform for one later.
        GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        // Set after parenting, so `at` is relative to the parent; for a root object it is the
        // world position.
        go.transform.localPosition = at;
        if (tag != null) go.tag = tag;
        // Deactivated last, so an inactive object still gets its parent, position and tag.
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        return Obj(name, parent, default(Vector3), active, null, true);
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        // The text defaults to empty; most labels are filled in by the scripts that hold them.
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent, bool active = true)
    {
        Image image = Ui(name, parent, active).AddComponent<Image>();
        // The placeholder sprite takes the object's name, so a lookup by sprite name finds the
        // same word.
        image.sprite = Art<Sprite>(name);
        return image;
    }

    static GameObject Btn(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        GameObject go = Ui(name, parent, active);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    static Collider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = true)
    {
        // The box is a solid obstacle or trigger depending on `trigger`; every caller except the
        // pause buttons leaves it a trigger.
        Collider box = go.AddComponent<Collider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    // A blank placeholder texture, sprite, material or clip.
    static T Art<T>(string name) where T : Object, new()
    {
        // Needs a parameterless constructor. Each call makes a fresh object, so two calls with the
        // same name give two distinct assets.
        T art = new T();
        art.name = name;
        return art;
    }

    static GameObject Prefab(GameObject root)
    {
        // Returns the same root, not a copy, so a prefab can be built, registered and assigned in
        // one nested expression.
        Host.MakePrefab(root);
        return root;
    }

    static T Tween<T>(GameObject go, TweenType type, bool oneTime, bool runOnStart) where T : BaseTween
    {
        T tween = go.AddComponent<T>();
        // Empty parameter lists and a fresh completion event, so that no tween is left holding
        // null.
        TransitionParams[] none = new TransitionParams[0];
        UnityEvent complete = new UnityEvent();
        // Only the branch matching T sets anything. Move runs 0.3 s from (-200, 0) to the origin,
        // scale runs 0.5 s from 1 to 1.2 on x and y, and rotate runs 4 s through a full turn.
        if (tween is TransitionMove)
        {
            TransitionMove move = tween as TransitionMove;
            move.type = type; move.oneTime = oneTime; move.runOnStart = runOnStart; move.duration = 0.3f;
            move.from = new Vector2(-200, 0); move.to = new Vector2(0, 0); move.transitionParams = none; move.completeAction = complete;
        }
        if (tween is TransitionScale)
        {
            TransitionScale scale = tween as TransitionScale;
            scale.type = type; scale.oneTime = oneTime; scale.runOnStart = runOnStart; scale.duration = 0.5f;
            scale.from = Vector3.one; scale.to = new Vector3(1.2f, 1.2f, 1f); scale.transitionParams = none; scale.completeAction = complete;
        }
        if (tween is TransitionRotate)
        {
            TransitionRotate rotate = tween as TransitionRotate;
            rotate.type = type; rotate.oneTime = oneTime; rotate.runOnStart = runOnStart; rotate.duration = 4f;
            rotate.from = 0; rotate.to = 360; rotate.transitionParams = none; rotate.completeAction = complete;
        }
        return tween;
    }

    static List<Texture> Skins()
    {
        // Makes three new textures on each call. The player and the main menu get separate lists,
        // and character selection shares the main menu's list.
        return new List<Texture> { Art<Texture>("Skin0"), Art<Texture>("Skin1"), Art<Texture>("Skin2") };
    }

    static void Build()
    {
        // One material is shared by the main menu screen and character selection as their
        // current-player skin.
        Material skin = Art<Material>("CurrentPlayer");

        // Managers
        GameObject managers = Obj("GameManager", null, default(Vector3), true, "GameManager");
        // GameStats and the analytics component sit on the same object as GameManager, tagged
        // "GameManager".
        GameManager gameManager = managers.AddComponent<GameManager>();
        gameManager.gameStats = managers.AddComponent<GameStats>();
        gameManager.googleAnalytics = managers.AddComponent<GoogleAnalyticsV4>();
        gameManager.playerStartSpeed = 40;
        gameManager.lanePositions = Lanes;
        gameManager.numberOfUpperCoins = 30;
        gameManager.unicronPowerDuration = 10;
        // Only the y component is non-zero.
        gameManager.platformCurveAmount = new Vector4(0, -0.002f, 0, 0);
        gameManager.initialState = GameManager.GameState.MainMenu;

        GameObject dontDestroy = Obj("ScriptDontDestory", null);
        dontDestroy.AddComponent<ScriptDontDestory>();
        dontDestroy.AddComponent<DoNotDistroy>();
        Obj("DataManager", null).AddComponent<DataManager>();
        Obj("InAppPurchases", null).AddComponent<InAppPurchases>();
        Obj("LeaderBoard", null).AddComponent<LeaderBoardTest>();
        Obj("EditorOnly", null).AddComponent<DestroyOnStart>();

        GameObject sounds = Obj("SoundManager", null);
        SoundManager soundManager = sounds.AddComponent<SoundManager>();
        // Three separate AudioSources are children of the manager, one for each kind of playback.
        soundManager.BGM = Obj("BGM", sounds.transform).AddComponent<AudioSource>();
        soundManager.otherLoop = Obj("OtherLoop", sounds.transform).AddComponent<AudioSource>();
        soundManager.oneshot = Obj("OneShot", sounds.transform).AddComponent<AudioSource>();
        soundManager.bgm = Art<AudioClip>("bgm");
        soundManager._buttonClickSound = Art<AudioClip>("buttonClick");
        soundManager._jumpSound = Art<AudioClip>("jump");
        soundManager._Slide = Art<AudioClip>("slide");
        soundManager._coinsPickUp = Art<AudioClip>("coinsPickUp");
        soundManager.alphabetSound = Art<AudioClip>("alphabet");
        soundManager.unicornPowerUpSound = Art<AudioClip>("unicornPowerUp");

        GameObject effects = Obj("_SoundManager", null);
        _SoundManager effectSounds = effects.AddComponent<_SoundManager>();
        // A second sound manager with its own sources. Clips with the same names as SoundManager's
        // are separate instances, because Art makes a new one on every call.
        effectSounds._audioSource = Obj("Effects", effects.transform).AddComponent<AudioSource>();
        effectSounds.BG_Source = Obj("Music", effects.transform).AddComponent<AudioSource>();
        effectSounds.TickAudioSource = Obj("Tick", effects.transform).AddComponent<AudioSource>();
        effectSounds.MenuSounds = Art<AudioClip>("menu");
        effectSounds._gameplaySounds = Art<AudioClip>("gameplay");
        effectSounds._buttonClickSound = Art<AudioClip>("buttonClick");
        effectSounds._jumpSound = Art<AudioClip>("jump");
        effectSounds._SlideSound = Art<AudioClip>("slide");
        effectSounds._deathSound = Art<AudioClip>("death");
        effectSounds._objectPickUp = Art<AudioClip>("objectPickUp");
        effectSounds._coinsPickIp = Art<AudioClip>("coinsPickUp");
        effectSounds._flying = Art<AudioClip>("flying");
        effectSounds._hitCar = Art<AudioClip>("hitCar");
        effectSounds._WaterFall = Art<AudioClip>("waterFall");
        effectSounds._FallScreaming = Art<AudioClip>("fallScreaming");
        effectSounds.tickSound = Art<AudioClip>("tick");

        GameObject input = Obj("Input", null);
        input.AddComponent<SwipeControl>();

        // The player, shown when a run starts
        GameObject player = Obj("Player", null, new Vector3(0, 0, 1.5f), false, "Player");
        // Centre (0, 2, 0) with height 4 puts the body from y 0 to 4 above the player's feet.
        CharacterController controller = player.AddComponent<CharacterController>();
        controller.center = new Vector3(0, 2, 0);
        controller.size = new Vector3(2, 4, 2);
        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        player.AddComponent<SwipeController>();
        playerScript.controller = controller;
        // Both characters start hidden. Index 0 is the girl and index 1 the boy, and each is
        // paired by index with a jetpack below.
        playerScript.players = new[] { Obj("Girl", player.transform, default(Vector3), false), Obj("Boy", player.transform, default(Vector3), false) };
        playerScript.jetPackPlane = new[] { Obj("JetPack", player.transform), Obj("JetPack2", player.transform) };
        GameObject[] riders = new GameObject[2];
        // The bound 2 matches both arrays. riders[i] is a child of jetPackPlane[i], so each rider
        // moves with its own jetpack.
        for (int i = 0; i < 2; i++)
        {
            playerScript.players[i].AddComponent<Animation>();
            riders[i] = Obj("UnicornGirl" + i, playerScript.jetPackPlane[i].transform);
            riders[i].AddComponent<Animation>();
        }
        playerScript.magnetObject = Obj("Magnet", player.transform);
        playerScript.CurrentFlyingPlayerActive = Art<Material>("FlyingPlayer");
        playerScript.Colors = Skins();
        PlayerCollisionDetector detector = player.AddComponent<PlayerCollisionDetector>();
        detector.coinPfx = Obj("CoinParticles", player.transform).AddComponent<ParticleEmitter>();
        GameObject collector = Obj("CoinCollector", player.transform, default(Vector3), true, "CoinCollector");
        // The trigger is centred at (0, 2, 10) with size (20, 10, 40). Relative to the player it
        // spans x -10 to 10, y -3 to 7 and z -10 to 30, which covers all three lanes at -6, 0 and
        // 6.
        detector.playerColliderTriger = Box(collector, new Vector3(0, 2, 10), new Vector3(20, 10, 40));
        player.AddComponent<PlayerPowerManager>();
        player.AddComponent<PlayerAnimationController>();
        player.AddComponent<AnimParticleScript>().particleObj = Obj("RunParticle", player.transform, default(Vector3), false);

        // Placed 8 up and 10.5 behind the origin, following the player's transform.
        GameObject cameraObject = Obj("Main Camera", null, new Vector3(0, 8, -10.5f), true, "MainCamera");
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraFollowScript>().target = player.transform;

        // Menus
        GameObject canvas = Ui("Canvas", null);
        canvas.AddComponent<Canvas>();
        // Built first, so its Start (which applies the saved sound-off) runs before GamePlayManager's.
        MainMenuScreen mainMenu = BuildMainMenu(canvas.transform, skin);
        GameObject saveParticle = Obj("SaveParticle", null, default(Vector3), false);
        // GamePlayManager lives on its own root object and receives the canvas, camera, player,
        // save particle and both riders by reference.
        GamePlayManager gamePlay = Obj("GamePlayManager", null).AddComponent<GamePlayManager>();
        gamePlay.mainCanvas = canvas;
        gamePlay.mainCamera = cameraObject;
        gamePlay.player = player;
        gamePlay.playerSaveParticle = saveParticle;
        gamePlay.unicornGirls = riders;

        // GameManager writes its coin total into the same Text as the main menu's first label,
        // "CoinsText".
        gameManager.total_Coins_Text_MainMenu = mainMenu.lifeTimecoins[0];
        HudController hud = BuildHud(canvas.transform);

        // Each menu except the main menu is built inactive, which fits GameManager's initial
        // MainMenu state.
        GameObject store = Ui("Store", canvas.transform, false);
        _StoreManagers storeManager = store.AddComponent<_StoreManagers>();
        storeManager.state = GameManager.GameState.STORE;
        // Power upgrade prices double from 100 up to 3200.
        storeManager.firstpowerClick = 100;
        storeManager.secondPowerClick = 200;
        storeManager.thirdPowerClick = 400;
        storeManager.FourthPowerClick = 800;
        storeManager.fivethPowerClick = 1600;
        storeManager.sixthPowerClick = 3200;
        storeManager.MagnetBar = Picture("MagnetBar", store.transform);
        storeManager.fireBar = Picture("JetBar", store.transform);
        storeManager.ShieldBar = Picture("ShieldBar", store.transform);
        storeManager.DoubleCoinsBar = Picture("DoubleCoinsBar", store.transform);
        // storeImage starts hidden, and StoreImageCoins is its child, so that label shows only
        // with it.
        storeManager.storeImage = Ui("StoreImage", store.transform, false);
        storeManager.magnetCoinText = Label("MagnetPrice", store.transform);
        storeManager.doubleCoinText = Label("DoubleCoinsPrice", store.transform);
        storeManager.jetCoinText = Label("JetPrice", store.transform);
        storeManager.lifeTimecoins = new[] { Label("StoreCoins", store.transform), Label("StoreImageCoins", storeManager.storeImage.transform) };
        storeManager.notEnoughCoin = Label("StoreNotEnoughCoins", store.transform, "Not enough coins").gameObject;
        // Hidden after creation, because Label takes no active flag.
        storeManager.notEnoughCoin.SetActive(false);

        GameObject selection = Ui("CharacterSelection", canvas.transform, false);
        selection.AddComponent<CharacterSelection>().state = GameManager.GameState.CharacterSelection;
        // The object carries two components. CharacterSelection is the menu registered with
        // MenuManager, and Character_Selection holds the screen's contents.
        Character_Selection characters = selection.AddComponent<Character_Selection>();
        characters.playerSelect = new[] { Ui("CharacterModel", selection.transform) };
        characters.selectBtn = Ui("SelectBtn", selection.transform);
        characters.coinBtn = Ui("BuyBtn", selection.transform, false);
        characters.notEnoughCoin = Label("CharacterNotEnoughCoins", selection.transform, "Not enough coins").gameObject;
        characters.notEnoughCoin.SetActive(false);
        characters.Colors = mainMenu.Colors;
        characters.CurrentPlayerActive = skin;
        characters.character1Cost = 500;
        characters.character2Cost = 1000;
        characters.charcCoinText = Label("CharacterPrice", characters.coinBtn.transform);
        characters.coinText = Label("CharacterCoins", selection.transform);
        characters.power2xImage = Ui("Power2x", selection.transform);
        characters.doubleJumpImage = Ui("DoubleJump", selection.transform);

        GameObject missions = Ui("Missions", canvas.transform, false);
        MissionsPanel missionsPanel = missions.AddComponent<MissionsPanel>();
        missionsPanel.state = GameManager.GameState.MissionsPanel;
        missionsPanel.mission = new Mission[10];
        // Ten missions. Mission i rewards 100 × (i + 1): mission 0 gives 100, mission 9 gives
        // 1000.
        for (int i = 0; i < 10; i++)
        {
            Mission mission = Ui("Mission" + i, missions.transform).AddComponent<Mission>();
            // The copy matters: every lambda would otherwise capture the one loop variable and see
            // 10 when clicked. mission is declared inside the loop, so it is already a separate
            // variable per iteration.
            int id = i;
            mission.id = i;
            mission.coinsOnCompletion = 100 * (i + 1);
            mission.coinsBtn = Btn("Mission" + i + "Coins", mission.transform, () => mission.MissionClick(id));
            mission.tick = Ui("Mission" + i + "Tick", mission.transform, false);
            missionsPanel.mission[i] = mission;
        }

        DailyMissionPanelScript daily = BuildDailyChallenge(canvas.transform);

        GameObject exit = Ui("ExitPopUp", canvas.transform, false);
        exit.AddComponent<ExitMenuScript>().state = GameManager.GameState.ExitPopUp;
        mainMenu.exitPopUp = exit;

        GameObject gameOver = Ui("GameOver", canvas.transform, false);
        BaseMenu gameOverMenu = gameOver.AddComponent<BaseMenu>();
        gameOverMenu.state = GameManager.GameState.GameOver;
        // GamePlayGUI.instance is read when the button is clicked, not while the scene is built.
        Btn("RestartBtn", gameOver.transform, () => GamePlayGUI.instance.RestartButtonClicked());
        Btn("HomeBtn", gameOver.transform, () => GamePlayGUI.instance.MainMenuButtonClicked());

        // Eight menus. Each screen built with a state is listed once, through its menu component.
        Obj("MenuManager", null).AddComponent<MenuManager>().menus = new BaseMenu[] { mainMenu, hud, storeManager, selection.GetComponent<CharacterSelection>(), missionsPanel, daily, exit.GetComponent<ExitMenuScript>(), gameOverMenu };

        // The track prefabs are built after the menus and do not reference them.
        BuildTrack();
    }

    static MainMenuScreen BuildMainMenu(Transform canvas, Material skin)
    {
        GameObject menu = Ui("MainMenu", canvas);
        MainMenuScreen screen = menu.AddComponent<MainMenuScreen>();
        screen.state = GameManager.GameState.MainMenu;
        screen.mainitmes = Ui("MainItems", menu.transform);
        // PlayBtn is a child of MainItems, so it shows and hides with that group.
        screen.playBtn = Btn("PlayBtn", screen.mainitmes.transform, screen.PlayButtonClicked);
        screen.lifeTimecoins = new[] { Label("CoinsText", menu.transform), Label("BestText", menu.transform) };
        screen.highScoretext = Label("HighScoreText", menu.transform);
        screen.btns = new TransitionMove[3];
        string[] sideButtons = { "LikeBtn", "MoreGamesBtn", "LeaderboardBtn" };
        UnityAction[] sideActions = { screen.LikeBtnCallBack, screen.MoreGamesBtnCallBack, screen.LeaderBordCall };
        // Names, callbacks and tween slots are matched by index, so the three arrays must stay the
        // same length and in the same order.
        for (int i = 0; i < 3; i++)
        {
            screen.btns[i] = Tween<TransitionMove>(Btn(sideButtons[i], menu.transform, sideActions[i]), TweenType.Once, false, false);
        }
        screen._SoundImage = Picture("SoundBtn", menu.transform);
        // The sound-on sprite is the picture's own placeholder; the sound-off sprite is a separate
        // one.
        screen._SoundOnSprite = screen._SoundImage.sprite;
        screen._SoundOffSprite = Art<Sprite>("SoundOff");
        screen.videoAdsPopUp = Label("NoVideoPopUp", menu.transform, "No video available").gameObject;
        screen.videoAdsPopUp.SetActive(false);
        screen.characterSelectPanel = Ui("CharacterSelectBtn", menu.transform);
        // The first girl shows and the other two start hidden.
        screen.mainMenuGirl1 = Ui("MainMenuGirl1", menu.transform);
        screen.mainMenuGirl2 = Ui("MainMenuGirl2", menu.transform, false);
        screen.mainMenuGirl3 = Ui("MainMenuGirl3", menu.transform, false);
        screen.missionBtn = Btn("MissionBtn", menu.transform, screen.MissionsBtnCallBack);
        screen.dailyChallengeBtn = Btn("DailyChallengeBtn", menu.transform, screen.DailyChallengeBtnCallBack);
        // Pulsing tweens are added disabled, so a script must enable them to start.
        Tween<TransitionScale>(screen.missionBtn, TweenType.PingPong, false, false).enabled = false;
        Tween<TransitionScale>(screen.dailyChallengeBtn, TweenType.PingPong, false, false).enabled = false;
        screen.missionCompleteSplash = Ui("MissionCompleteSplash", menu.transform, false);
        screen.doneParticle = Ui("DoneParticle", menu.transform, false);
        screen.unicornPurchaseNo = Label("UnicornCount", menu.transform);
        screen.doulbeBuyerBtn = Btn("DoubleTapPowerBtn", menu.transform, screen.DoubleTapPowerCallBack);
        // The main menu's unicorn shop gets a store button, while the HUD's copy gets close and
        // store buttons in BuildHud.
        screen.doulbeTapClick = UnicornShop("DoubleTapPanel", menu.transform);
        screen.doubleTapStoreBtn = Btn("DoubleTapStoreBtn", screen.doulbeTapClick.transform, screen.DoubleTapStoreBtnCallBack);
        screen.CurrentPlayerActive = skin;
        screen.Colors = Skins();
        return screen;
    }

    // A popup with DoubleTapPowerController, to buy unicorn charges.
    static GameObject UnicornShop(string name, Transform parent)
    {
        // Built inactive, and mainPopUp points to the popup itself.
        GameObject popUp = Ui(name, parent, false);
        DoubleTapPowerController shop = popUp.AddComponent<DoubleTapPowerController>();
        // Set together with the "300" price label below; changing one without the other makes the
        // shown price differ from the charge.
        shop.doubletapPowerCost = 300;
        shop.mainPopUp = popUp;
        shop.coinsText = Label(name + "Coins", popUp.transform);
        shop.doublePowerText = Label(name + "Price", popUp.transform, "300");
        shop.coinBtn = Btn(name + "BuyBtn", popUp.transform, shop.DoubleTapBuyerCallBack);
        shop.notEnoghCoins = Label(name + "NotEnoughCoins", popUp.transform, "Not enough coins").gameObject;
        shop.notEnoghCoins.SetActive(false);
        // A child of the not-enough-coins message, so it is visible only while that message is.
        Btn(name + "NotEnoughCoinsClose", shop.notEnoghCoins.transform, shop.CloseNotEnoughCoinDisable);
        return popUp;
    }

    static HudController BuildHud(Transform canvas)
    {
        GameObject panel = Ui("HUD", canvas, false);
        HudController hud = panel.AddComponent<HudController>();
        hud.state = GameManager.GameState.HUDController;
        // Order of the bars: magnet, shield, double coins, jet. These are separate objects from
        // the store's bars of the same names.
        hud.fillBar = new[] { Picture("MagnetBar", panel.transform), Picture("ShieldBar", panel.transform), Picture("DoubleCoinsBar", panel.transform), Picture("JetBar", panel.transform) };
        hud.doubleTapPowerBar = Picture("UnicornBar", panel.transform);
        hud.magnetText = Label("MagnetText", panel.transform, "Magnet").gameObject;
        hud.text2x = Label("DoubleCoinsText", panel.transform, "2x").gameObject;
        hud.doubleTapPower = Ui("UnicornPower", panel.transform);
        hud.doubleTapSpriteAnim = Ui("UnicornSprite", panel.transform, false);
        hud.dailyChallengePopUp = Ui("LetterPopUp", panel.transform, false);
        hud.magnetText.SetActive(false);
        hud.text2x.SetActive(false);
        hud.doubleTapBuyerPopUp = UnicornShop("UnicornPopUp", panel.transform);
        Btn("UnicornPopUpClose", hud.doubleTapBuyerPopUp.transform, hud.doubleTapBuyerPopUp.GetComponent<DoubleTapPowerController>().closeDoubleTapPopUp);
        Btn("UnicornPopUpStore", hud.doubleTapBuyerPopUp.transform, hud.doubleTapBuyerPopUp.GetComponent<DoubleTapPowerController>().StoreBtnCallback);
        Btn("PauseBtn", panel.transform, hud.PauseBtnCallBack);
        // The pause screen is a root prefab outside the canvas, built from colliders rather than
        // UI buttons.
        hud.pauseScreenPrefab = BuildPauseScreen();

        GamePlayGUI gui = panel.AddComponent<GamePlayGUI>();
        gui.scoreText = Label("ScoreText", panel.transform, "0");
        gui.coinText = Label("CoinText", panel.transform, "0");
        // The array holds the same Text as coinText, not a second label.
        gui.coinsNumber = new[] { gui.coinText };
        gui.highScoreText = Label("NewHighScore", panel.transform, "New high score").gameObject;
        gui.highScoreText.SetActive(false);
        gui.Coin2XBtn = Ui("Coin2XBtn", panel.transform, false);
        gui.videoAdsPopUp = Ui("HudVideoPopUp", panel.transform, false);

        TutorialManager tutorial = panel.AddComponent<TutorialManager>();
        tutorial.upArrow = Picture("UpArrow", panel.transform, false);
        tutorial.DownArrow = Picture("DownArrow", panel.transform, false);
        tutorial.LeftRight = Ui("LeftRightArrows", panel.transform, false);

        GameObject letters = Ui("HudLetters", panel.transform, false);
        // The HUD has its own challenge manager, with hidden letter and timer panels, separate
        // from the daily-challenge panel's.
        DailyWords(panel.AddComponent<_DailyChallengeManager>(), letters, Ui("HudTimer", panel.transform, false));
        return hud;
    }

    static GameObject BuildPauseScreen()
    {
        GameObject pause = Obj("PauseScreen", null);
        PauseScreenScript script = pause.AddComponent<PauseScreenScript>();
        string[] buttons = { "ResumeButton", "RestartButton", "MainMenuButton" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons are stacked 2 units apart, at y 0, -2 and -4.
            GameObject button = Obj(buttons[i], pause.transform, new Vector3(0, -2 * i, 0));
            // A solid 4 × 1 × 1 box, not a trigger.
            Box(button, Vector3.zero, new Vector3(4, 1, 1), false);
            MyButtonScript myButton = button.AddComponent<MyButtonScript>();
            myButton.scriptToCall = script;
            // The method name is built by appending "Clicked", as in "ResumeButtonClicked".
            myButton.methodToInvoke = buttons[i] + "Clicked";
        }
        return Prefab(pause);
    }

    // Two words, each letter with its pickup prefab and its grey and green sprites.
    static void DailyWords(_DailyChallengeManager manager, GameObject panel, GameObject timerPanel)
    {
        // Called once for the HUD and once for the daily panel, so each manager gets its own word
        // list and letter prefabs.
        manager._AllWords = new List<Words>();
        manager.IsAlphabetPicked = new List<bool>();
        manager.dailyChallengePanel = panel;
        manager.timerPanel = timerPanel;
        manager.layoutgroup = panel.AddComponent<HorizontalLayoutGroup>();
        int longest = 0;
        foreach (string text in Words)
        {
            Words word = new Words { Alphabets = new List<char>(text), CollectableAlphabets = new List<GameObject>(), IsAlphabetPicked = new List<bool>(), GreyAlphabet = new Sprite[text.Length], GreenAlphabet = new Sprite[text.Length] };
            for (int i = 0; i < text.Length; i++)
            {
                // A root object named "Letter" plus the character and tagged "alphabet", with a
                // trigger box raised 1 unit.
                GameObject letter = Obj("Letter" + text[i], null, default(Vector3), true, "alphabet");
                Box(letter, new Vector3(0, 1, 0), new Vector3(2, 2, 3));
                letter.AddComponent<AlphabetsTouchHurdle>();
                word.CollectableAlphabets.Add(Prefab(letter));
                // The picked flags live on each word, and the manager's own IsAlphabetPicked stays
                // empty.
                word.IsAlphabetPicked.Add(false);
                word.GreyAlphabet[i] = Art<Sprite>("Grey" + text[i]);
                word.GreenAlphabet[i] = Art<Sprite>("Green" + text[i]);
            }
            manager._AllWords.Add(word);
            longest = Mathf.Max(longest, text.Length);
        }
        // One image slot per letter of the longest word. With "RUN" and "JUMP" that gives four,
        // named Letter0 to Letter3 and hidden.
        manager.DailyChallengeText_Image = new Image[longest];
        for (int i = 0; i < longest; i++)
        {
            manager.DailyChallengeText_Image[i] = Picture("Letter" + i, panel.transform, false);
        }
        // The same array instance, not a copy.
        manager.pauseImagesChanges = manager.DailyChallengeText_Image;
    }

    static DailyMissionPanelScript BuildDailyChallenge(Transform canvas)
    {
        GameObject panel = Ui("DailyChallenge", canvas, false);
        // The timer is a hidden child of the panel, and the letters panel inside it starts active.
        GameObject timer = Ui("DailyTimer", panel.transform, false);
        DailyWords(panel.AddComponent<_DailyChallengeManager>(), Ui("DailyLetters", panel.transform), timer);
        timer.AddComponent<_Timer>().timerText = Label("TimerText", timer.transform);
        DailyMissionPanelScript daily = panel.AddComponent<DailyMissionPanelScript>();
        daily.state = GameManager.GameState.DailyChallengePannel;
        daily.lockbtn = Ui("RewardLock", panel.transform);
        daily.rewardBtn = Btn("RewardBtn", panel.transform, daily.rewardBtnClick);
        daily.coinImage = Ui("RewardCoin", panel.transform, false);
        daily.unicornImage = Ui("RewardUnicorn", panel.transform, false);
        daily.tickBtn = Ui("DayTick", panel.transform, false);
        daily.rewardText = Label("RewardText", panel.transform);
        daily.doneTick = new GameObject[7];
        // doneTick[i] is the tick for day i + 1, so Day1Tick is at index 0.
        for (int i = 0; i < 7; i++)
        {
            daily.doneTick[i] = Ui("Day" + (i + 1) + "Tick", panel.transform, false);
        }
        // Loop with runOnStart turns the glow once every 4 s.
        Tween<TransitionRotate>(Ui("RewardGlow", panel.transform), TweenType.Loop, false, true);
        return daily;
    }

    // The track's prefabs: platforms, blocks, pooled obstacles and coins, power-ups, moving trains.
    static void BuildTrack()
    {
        // A single road material is shared by the platform prefab's renderer.
        Material road = Art<Material>("Road");
        GameObject platform = Obj("Platform", null);
        // The spawn point and the destroy point share z 100 on the platform.
        Obj("Spwan Point", platform.transform, new Vector3(0, 0, 100));
        Obj("DestroyPoint", platform.transform, new Vector3(0, 0, 100)).AddComponent<DestroyPointOnPlatform>();
        GameObject roadObject = Obj("Road", platform.transform);
        roadObject.AddComponent<Renderer>().sharedMaterial = road;
        roadObject.AddComponent<SetShaderOffsets>();
        Prefab(platform);
        PlatformManager platforms = Obj("PlatformManager", null).AddComponent<PlatformManager>();
        // Four references to the one platform prefab.
        platforms.platform = new[] { platform, platform, platform, platform };
        platforms.minNoOfPlatform = 4;

        // Short aliases so each block reads as a grid: four slots per lane, with _ meaning
        // nothing.
        const ItemType _ = ItemType.Nothing, T = ItemType.Train, S = ItemType.SlantTrain, B = ItemType.Barigade;
        BlockManager blocks = Obj("BlockManager", null).AddComponent<BlockManager>();
        // An empty array rather than null.
        blocks.testBlocks = new GameObject[0];
        // The first block is empty except for a barricade in the last slot of the right lane.
        blocks.firstBlock = Block("FirstBlock", new[] { _, _, _, _ }, new[] { _, _, _, _ }, new[] { _, _, _, B });
        blocks.blockPrefabs = new[]
        {
            Block("Block1", new[] { T, T, _, _ }, new[] { _, B, _, _ }, new[] { _, _, S, _ }),
            Block("Block2", new[] { _, B, _, T }, new[] { T, T, _, _ }, new[] { _, _, B, _ }),
            Block("Block3", new[] { _, _, _, _ }, new[] { _, _, B, _ }, new[] { T, _, _, B })
        };

        GameObject pools = Obj("ObjectPoolingManager", null);
        ObjectPoolingManager poolManager = pools.AddComponent<ObjectPoolingManager>();
        GameObject coin = Obj("Coin", null, default(Vector3), true, "Coin");
        Box(coin, new Vector3(0, 1, 0), new Vector3(2, 2, 3));
        // The coin's model and its DestroyObstacle are children, with the DestroyObstacle at the
        // coin's origin.
        coin.AddComponent<CoinScript>().coinRenderer = Obj("CoinModel", coin.transform);
        Obj("DestroyObstacle", coin.transform).AddComponent<DestroyObstacle>();
        poolManager.coinPool = Pool("CoinPool", pools.transform, Prefab(coin));
        poolManager.redTrainPool = Pool("RedTrainPool", pools.transform, Train("RedTrain"));
        poolManager.greenTrainPool = Pool("GreenTrainPool", pools.transform, Train("GreenTrain"));
        poolManager.slantTrainPool = Pool("SlantTrainPool", pools.transform, Train("SlantTrain"));
        // The two barricades differ only in height, 2 against 8.
        poolManager.smallBarigadePool = Pool("SmallBarigadePool", pools.transform, Obstacle("SmallBarigade", new Vector3(4, 2, 5)));
        poolManager.largeBarigadePool = Pool("LargeBarigadePool", pools.transform, Obstacle("LargeBarigade", new Vector3(4, 8, 5)));

        PowerUpGenerator powerUps = Obj("PowerUpGenerator", null).AddComponent<PowerUpGenerator>();
        powerUps.powerUps = new[] { PowerUp("MagnetPower"), PowerUp("JatPackPower"), PowerUp("DoubleCoin") };

        GameObject movingTrain = Train("MovingTrain");
        movingTrain.AddComponent<CowTranslate>().speed = 20;
        // The moving train gets CowTranslate at speed 20 on top of the ordinary train build.
        Obj("MoveableTrainGenerator", null).AddComponent<MoveableTrainGenerator>().moveAbleTrains = new[] { movingTrain };
        Obj("UpperCoins", null).AddComponent<UpperCoinsScript>();
    }

    static GameObject Block(string name, ItemType[] left, ItemType[] center, ItemType[] right)
    {
        GameObject block = Obj(name, null);
        BlockScript script = block.AddComponent<BlockScript>();
        script.leftLaneItem = left;
        script.centerLaneItem = center;
        script.rightLaneItem = right;
        // Each block also fills itself with coins through GenerateCoinsInBlock.
        block.AddComponent<GenerateCoinsInBlock>();
        return Prefab(block);
    }

    static ObjectPooling Pool(string name, Transform parent, GameObject prefab)
    {
        ObjectPooling pool = Obj(name, parent).AddComponent<ObjectPooling>();
        // Each pool holds a single prefab.
        pool.objectToPool = new[] { prefab };
        return pool;
    }

    // A tagged obstacle box, with a DestroyObstacle child at its far end that returns it to the pool.
    static GameObject Obstacle(string tag, Vector3 size)
    {
        // The tag is also used as the object name.
        GameObject obstacle = Obj(tag, null, default(Vector3), true, tag);
        // The box rests on the ground and reaches forward from the origin. For 4 × 2 × 5 it spans
        // x -2 to 2, y 0 to 2 and z 0 to 5.
        Box(obstacle, new Vector3(0, size.y / 2, size.z / 2), size);
        Obj("DestroyObstacle", obstacle.transform, new Vector3(0, 0, size.z)).AddComponent<DestroyObstacle>();
        return Prefab(obstacle);
    }

    // A train, with side colliders that send a runner changing lanes into it back.
    static GameObject Train(string name)
    {
        // All trains share the tag "Train", and only the name set below tells them apart.
        GameObject train = Obstacle("Train", new Vector3(4, 5, 24));
        train.name = name;
        foreach (float side in new[] { -2.75f, 2.75f })
        {
            GameObject wall = Obj("Side", train.transform, default(Vector3), true, "Side Collider");
            // Walls at x ±2.75, 1.5 wide, span 2 to 3.5 on each side, just outside the body's -2
            // to 2, and run its full 24 length.
            Box(wall, new Vector3(side, 2.5f, 12), new Vector3(1.5f, 5, 24));
        }
        return Prefab(train);
    }

    static GameObject PowerUp(string tag)
    {
        GameObject powerUp = Obj(tag + "Up", null);
        // The root is named tag + "Up" and left untagged. Its child carries the tag and the
        // trigger: "MagnetPower" gives root "MagnetPowerUp".
        Box(Obj(tag, powerUp.transform, default(Vector3), true, tag), new Vector3(0, 1, 0), new Vector3(2, 2, 3));
        Obj("DestroyPowerUp", powerUp.transform).AddComponent<DestroyPowerUp>();
        return Prefab(powerUp);
    }
}
