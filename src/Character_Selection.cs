/*
 * Drives a character picker with three slots, indices 0 to 2. OnEnable resets it to slot 0, and
 * the Next and Previous buttons step a counter held in that range. Each step retextures the shared
 * CurrentPlayerActive material from Colors and shows either the select button or a coin-priced buy
 * button. Slot 0 is free, while slots 1 and 2 unlock when the PlayerPrefs keys "Purchase" and
 * "Purchase2" are saved as 1. On Play, a slot that is owned or affordable becomes
 * GameStats.PlayerSelect and the MainMenu state is pushed; otherwise a not-enough-coins notice
 * flashes for half a second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Character_Selection : MonoBehaviour
{

    /// <summary>
    /// Only element 0 is activated here, so all three slots share that one model and differ only by
    /// texture.
    /// </summary>
    public GameObject[] playerSelect; 
    public GameObject selectBtn;
    public GameObject coinBtn;
    public GameObject notEnoughCoin;
    /// <summary>
    /// Index of the slot on show, kept between 0 and 2 by the Next and Previous branches; it
    /// indexes Colors, so Colors needs at least three entries.
    /// </summary>
    int count;
    [SerializeField]
    private int _currentPlayerSelected;
    public List<Texture> Colors;
    /// <summary>
    /// Material shared by the model; setting its mainTexture recolours every renderer that uses
    /// this material.
    /// </summary>
    public Material CurrentPlayerActive;

    /// <summary>
    /// character1Cost is the price of slot 1 and character2Cost the price of slot 2.
    /// </summary>
    public int character1Cost;
    public int character2Cost;
    public int character3Cost;
    public int character4Cost;

    public Text charcCoinText;
    public Text coinText;

    public GameObject power2xImage;
    public GameObject doubleJumpImage;

    bool done=false;

    /// <summary>
    /// Runs each time the screen is enabled: switches the main canvas to ScreenSpaceCamera, resets
    /// to free slot 0 with its select button, and shows the current coin total.
    /// </summary>
    void OnEnable()
    {
        GamePlayManager.instance.mainCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

        count = 0;
        playerSelect[0].gameObject.SetActive(true);
        _currentPlayerSelected = count;
        CurrentPlayerActive.mainTexture = Colors[_currentPlayerSelected];
        selectBtn.SetActive(true);
        selectBtn.SetActive(true);
        coinText.text = "" + GameManager.Instance.gameStats.CoinsCount ;
    }
	

	/// <summary>
	/// Dispatches by button name; any string other than "Next", "Previous" or "Play" does nothing.
	/// For example, Next from slot 1 moves count to 2, applies Colors[2], and if "Purchase2" isn't
	/// 1 it hides select and shows the coin button priced at character2Cost.
	/// </summary>
	public void OnButtonPress(string btn)
	{
        done = false;
        if (btn == "Next")
        {
            // Stops at 2, so pressing Next on the last slot just re-applies slot 2's state.
            if (count < 2)
            {
                count++;
            }

            if(count==0)
            {
                playerSelect[0].gameObject.SetActive(true);
                _currentPlayerSelected = count;
                CurrentPlayerActive.mainTexture = Colors[_currentPlayerSelected];
                selectBtn.SetActive(true);
            }

            if (count == 1)
            {
                playerSelect[0].gameObject.SetActive(true);
                _currentPlayerSelected = count;
                CurrentPlayerActive.mainTexture = Colors[_currentPlayerSelected];

                // PlayerPrefs.GetInt returns 0 for a missing key, so slot 1 counts as locked until
                // "Purchase" is saved as 1.
                if (PlayerPrefs.GetInt("Purchase") != 1)
                {
                    selectBtn.SetActive(false);
                    coinBtn.SetActive(true);
                    charcCoinText.text = "" + character1Cost;
                }
                else
                {
                    selectBtn.SetActive(true);
                    coinBtn.SetActive(false);
                }

                if(count>=2)
                    count = 2;
            }

            if (count == 2)
            {
                playerSelect[0].gameObject.SetActive(true);
                _currentPlayerSelected = count;
                CurrentPlayerActive.mainTexture = Colors[_currentPlayerSelected];

                if (PlayerPrefs.GetInt("Purchase2") != 1)
                {
                    selectBtn.SetActive(false);
                    coinBtn.SetActive(true);
                    charcCoinText.text = "" + character2Cost;
                }
                else
                {
                    selectBtn.SetActive(true);
                    coinBtn.SetActive(false);
                }

                if (count >= 2)
                    count = 2;
            }


        }

        if (btn == "Previous")
        {
            // Stops at 0, so pressing Previous on the first slot redisplays slot 0.
            if (count > 0)
            {
                count--;
            }

            if (count == 0)
            {
                playerSelect[0].gameObject.SetActive(true);
                _currentPlayerSelected = count;
                CurrentPlayerActive.mainTexture = Colors[_currentPlayerSelected];
                selectBtn.SetActive(true);
            }

            if (count == 1)
            {
                playerSelect[0].gameObject.SetActive(true);
                _currentPlayerSelected = count;
                CurrentPlayerActive.mainTexture = Colors[_currentPlayerSelected];

                if (PlayerPrefs.GetInt("Purchase") != 1)
                {
                    selectBtn.SetActive(false);
                    coinBtn.SetActive(true);
                    charcCoinText.text = "" + character1Cost;
                }
                else
                {
                    selectBtn.SetActive(true);
                    coinBtn.SetActive(false);
                }
            }

            if (count == 2)
            {
                playerSelect[0].gameObject.SetActive(true);
                _currentPlayerSelected = count;
                CurrentPlayerActive.mainTexture = Colors[_currentPlayerSelected];

                if (PlayerPrefs.GetInt("Purchase2") != 1)
                {
                    selectBtn.SetActive(false);
                    coinBtn.SetActive(true);
                    charcCoinText.text = "" + character2Cost;
                }
                else
                {
                    selectBtn.SetActive(true);
                    coinBtn.SetActive(false);
                }
            }

            if (count <= 0)
                count = 0;

        }

        if (btn == "Play")
        {
            // Slot 0 needs no purchase check.
            if (count == 0)
            {

                GameManager.Instance.gameStats.PlayerSelect = 0;
                GamePlayCallBack();
            }

            if (count == 1)  
            {

                // Already owned: choose it without spending coins.
                if (PlayerPrefs.GetInt("Purchase") == 1)
                {
                    GamePlayCallBack();
                    GameManager.Instance.gameStats.PlayerSelect = 1;
                }

                // Buying: with enough coins and slot 1 still locked, the cost is subtracted, the
                // unlock is saved, and the new total goes to TotalCoinsUpdate. With 500 coins and
                // a cost of 300, 200 remain.
                if (GameManager.Instance.gameStats.CoinsCount >= character1Cost && PlayerPrefs.GetInt("Purchase") != 1)
                {
                    GameManager.Instance.gameStats.CoinsCount = GameManager.Instance.gameStats.CoinsCount - character1Cost;
                    GamePlayCallBack();
                    PlayerPrefs.SetInt("Purchase", 1);
                    GameManager.Instance.gameStats.PlayerSelect = 1;
                    GameManager.Instance.TotalCoinsUpdate(GameManager.Instance.gameStats.CoinsCount);
                }

                // Because "Purchase" is saved before this check, a successful buy never also shows
                // the notice; it appears only while the slot stays locked and coins fall short.
                if (PlayerPrefs.GetInt("Purchase") != 1 && GameManager.Instance.gameStats.CoinsCount < character1Cost)
                {
                    notEnoughCoin.SetActive(true);
                    // Invoke finds the method by its name string, so renaming disableNotEnoughCoin
                    // stops the notice from hiding.
                    Invoke("disableNotEnoughCoin",0.5f);
                }
            }
            if (count == 2)
            {

                // Same three-step owned, buy, short-of-coins sequence as slot 1, using "Purchase2"
                // and character2Cost.
                if (PlayerPrefs.GetInt("Purchase2") == 1)
                {
                    GamePlayCallBack();
                    GameManager.Instance.gameStats.PlayerSelect = 2;
                }

                if (GameManager.Instance.gameStats.CoinsCount >= character2Cost && PlayerPrefs.GetInt("Purchase2") != 1)
                {
                    GamePlayCallBack();
                    GameManager.Instance.gameStats.CoinsCount = GameManager.Instance.gameStats.CoinsCount - character2Cost;
                    PlayerPrefs.SetInt("Purchase2", 1);
                    GameManager.Instance.gameStats.PlayerSelect = 2;
                    GameManager.Instance.TotalCoinsUpdate(GameManager.Instance.gameStats.CoinsCount);
                }

                if (PlayerPrefs.GetInt("Purchase2") != 1 && GameManager.Instance.gameStats.CoinsCount < character2Cost)
                {
                    notEnoughCoin.SetActive(true);
                    Invoke("disableNotEnoughCoin", 0.5f);
                }
            }
        }
    }

    /// <summary>
    /// Pushes the MainMenu state through MenuManager.
    /// </summary>
    public void HomeBtn()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);
    }

    void disableNotEnoughCoin()
    {
        notEnoughCoin.SetActive(false);
    }

    /// <summary>
    /// Performs the same MainMenu push as HomeBtn, reached from Play once a slot is chosen or
    /// bought.
    /// </summary>
    void GamePlayCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);
    }
}
