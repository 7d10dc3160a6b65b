/*
 * Sells the double-tap power for 300 coins taken from the current coin total and counts each
 * purchase in UnicornPurchase. Each purchase also steps the mission 5 counter, and the mission
 * unlocks once that counter reaches 5. Closing the popup resets the time scale to 1.
 */
using UnityEngine;

using UnityEngine.UI;



public class DoubleTapPowerController : MonoBehaviour
{

    public int doubletapPowerCost;
    public Text coinsText, doublePowerText;
    public GameObject notEnoghCoins, mainPopUp,coinBtn;

    void OnEnable()
    {
        coinsText.text = "" + GameManager.Instance.gameStats.CoinsCount;
    }

    public void DoubleTapBuyerCallBack()
    {
        if(GameManager.Instance.gameStats.CoinsCount >= 300)
        {
            GameManager.Instance.gameStats.CoinsCount -=300;
            GameManager.Instance.gameStats.UnicornPurchase ++;
            coinsText.text = "" + GameManager.Instance.gameStats.CoinsCount;

            // The counter moves only while mission 5 is still "locked". With the counter at 4, a
            // purchase makes it 5, and the next check unlocks the mission. That check also starts
            // the main menu mission button pulse and splash, and sets the shared completion flag.
            if (GameManager.Instance.missionSixCounter <= 5 && PlayerPrefs.GetString("Mission5") == "locked")
            {
                GameManager.Instance.missionSixCounter++;
            }
            if (GameManager.Instance.missionSixCounter >= 5 && PlayerPrefs.GetString("Mission5") == "locked")
            {
                PlayerPrefs.SetString("Mission5", "Unlocked");
                MainMenuScreen.Instance.missionBtn.GetComponent<TransitionScale>().enabled = true;
                MainMenuScreen.Instance.missionCompleteSplash.SetActive(true);
                ScriptDontDestory.Instance.missionCompleteCheck = true;
            }
            // Outside gameplay, the main menu coin label is refreshed as well.
            if (GameManager.Instance.currentState != GameManager.GameState.HUDController)
            {
                MainMenuScreen.Instance.lifeTimecoins[0].text = GameManager.Instance.gameStats.CoinsCount.ToString();
            }
        }
        else
        {
            // When coins are short, the not-enough-coins message is shown and nothing is spent.
            notEnoghCoins.SetActive(true);
        }
    }

    public void CloseNotEnoughCoinDisable()
    {
        notEnoghCoins.SetActive(false);
    }

    public void StoreBtnCallback()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.STORE);
    }

    public void closeDoubleTapPopUp()
    {
        // Resets timeScale to 1 before hiding, so time runs normally whatever it was while the
        // popup was open.
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
}
