/*
 * Drives the daily challenge panel. On Start it wraps a day counter above 7 back to 0, sets up the
 * challenge text and shows the lock and reward buttons from the stored reward state. The reward
 * button pays coins by day number and sets the reward state to 2, so later visits hide the button.
 * It then refreshes the main menu coin label, plays a particle and a sound, and one second later
 * returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyMissionPanelScript : BaseMenu
{
    private static DailyMissionPanelScript instance;
    public GameObject lockbtn, //red colour image on day 7
                      rewardBtn, // red button in missions panel to click for reward
                      
                      coinImage, // coin image in middle 
                      unicornImage; // unicom image on day 7 reward

    public GameObject tickBtn;
    // tick prefab of day 7

	public GameObject[] doneTick;

    public Text rewardText;

    private DailyMissionPanelScript() { }

    public static DailyMissionPanelScript Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<DailyMissionPanelScript>();
            return instance;
        }
    }

    void Start()
    {
        if (GameManager.Instance.gameStats.GetRewardDailyChallenge > 7)
        {
            GameManager.Instance.gameStats.GetRewardDailyChallenge = 0;
        }

        // daily challange text initialization
        _DailyChallengeManager.Instance.Init_Challenge();

        // RewardDailyChallenge acts as the reward state. A value of 0 shows the lock overlay and 1
        // hides it. A value of 2 means the reward was already claimed and hides the reward button.
        // Any other value changes nothing.
        switch (GameManager.Instance.gameStats.RewardDailyChallenge)
        {
            case 0:
                lockbtn.SetActive(true);
                break;

            case 1:
                lockbtn.SetActive(false);
                break;

            case 2:
                RewardGain();
                break;

        }
       
    }

    void RewardGain()
    {
        rewardBtn.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void CloseDailyChallengeBtn()
    {
        MenuManager.Instance.PopMenu();
        MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);

    }

    public void rewardBtnClick()
    {
        // GetRewardDailyChallenge is the day number, and payouts climb from 1000 coins on day 1 to
        // 10000 on day 7. Any other value pays nothing but still runs the label, particle and
        // sound steps below.
        switch (GameManager.Instance.gameStats.GetRewardDailyChallenge)
        {
            case 1:
                GameManager.Instance.gameStats.CoinsCount += 1000;
                GameManager.Instance.gameStats.RewardDailyChallenge = 2;
                RewardGain();
                break;

            case 2:
                GameManager.Instance.gameStats.CoinsCount += 2500;
                GameManager.Instance.gameStats.RewardDailyChallenge = 2;
                RewardGain();
                break;

            case 3:
                GameManager.Instance.gameStats.CoinsCount += 3000;
                GameManager.Instance.gameStats.RewardDailyChallenge = 2;
                RewardGain();
                break;

            case 4:
                GameManager.Instance.gameStats.CoinsCount += 4000;
                GameManager.Instance.gameStats.RewardDailyChallenge = 2;
                RewardGain();
                break;

            case 5:
                GameManager.Instance.gameStats.CoinsCount += 6000;
                GameManager.Instance.gameStats.RewardDailyChallenge = 2;
                RewardGain();
                break;

            case 6:
                GameManager.Instance.gameStats.CoinsCount += 8000;
                GameManager.Instance.gameStats.RewardDailyChallenge = 2;
                RewardGain();
                break;

            case 7:
                GameManager.Instance.gameStats.CoinsCount += 10000;
                GameManager.Instance.gameStats.RewardDailyChallenge = 2;
                RewardGain();
                break;
        }
        

        
        // Writes the new total into the main menu coin label.
        MainMenuScreen.Instance.lifeTimecoins[0].text = GameManager.Instance.gameStats.CoinsCount.ToString();
        MainMenuScreen.Instance.doneParticle.SetActive(true);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.alphabetSound);

        // Invoke finds the method by name after one second, so the particle shows before it is
        // hidden and the panel closes. Renaming DisalbeParticle means changing this string too.
        Invoke("DisalbeParticle",1f);

    }
    void DisalbeParticle()
    {
        MainMenuScreen.Instance.doneParticle.SetActive(false);
        // Popping and then pushing MainMenu returns to the main menu, the same way
        // CloseDailyChallengeBtn does.
        MenuManager.Instance.PopMenu();
        MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);
    }
}
