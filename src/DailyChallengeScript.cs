/*
 * Runs a daily word challenge: each day one entry of _AllWords is the word, its letters are handed
 * out one at a time as collectable prefabs, and picked letters switch from grey to green sprites.
 * Start reads saved state from DataManager, calls Init_Challenge to move to the next word when the
 * day number changes, and then calls Initialize_Challenge_Data to load that word and paint the
 * letter images. The order matters because the second call reads the currentChallenge and saved
 * flags that the first may have just replaced. GetAlphabet spawns the next unpicked letter, and
 * UpdateIndexValue marks one picked, saves the flags, checks completion and refreshes the panels.
 * Each finished word advances a reward step, which ShowCoins maps to a coin amount.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-word data set in the inspector. Every list here is read at the same letter position i, so
/// each needs at least Alphabets.Count entries.
/// </summary>
[System.Serializable]
public class Words
{
    public List<char> Alphabets;
    public List<GameObject> CollectableAlphabets;
    
    /// <summary>
    /// Starting picked flags for a fresh word. They are copied into saved data when the day rolls
    /// over, and used directly when no saved flags exist.
    /// </summary>
    public List<bool> IsAlphabetPicked;
    
    public Sprite[] GreyAlphabet;    // Serialized for initializing the data
    public Sprite[] GreenAlphabet;   // Serailzed for initializing the data 
}
public class _DailyChallengeManager : MonoBehaviour
{



    public static _DailyChallengeManager Instance;
    /// <summary>
    /// Both hold DateTime.DayOfYear values (1 to 366), so only that day number is compared when
    /// checking for a new day.
    /// </summary>
    private int currentDay, lastDay;
    public bool isChallengeComplete = false;

    public List<Words> _AllWords;
    /// <summary>
    /// Live picked flags for the current word, taken either from the saved array or from the word's
    /// own starting list.
    /// </summary>
    public List<bool> IsAlphabetPicked;
    /// <summary>
    /// currentIndex is the letter position GetAlphabet tries next. currentChallenge is the position
    /// of today's word in _AllWords.
    /// </summary>
    public int currentIndex, currentChallenge;

    /// <summary>
    /// Set by Initialize_Challenge_Data; GetAlphabet and Start's AdjustImageSize call read it
    /// afterwards.
    /// </summary>
    Words word;
    Vector3 pos;

    /// <summary>
    /// One image per letter position. pauseImagesChanges is only touched while the game is in the
    /// HUDController state.
    /// </summary>
    public Image[] DailyChallengeText_Image;
    public Image[] pauseImagesChanges;
    public GameObject timerPanel;
    public GameObject dailyChallengePanel;
    public HorizontalLayoutGroup layoutgroup;
    private void Awake()
    {
        // Set in Awake so other scripts' Start methods can reach it; if several instances exist,
        // the last one to wake is kept.
        Instance = this;
    }



    void Start()
    {
        isChallengeComplete = DataManager.data.isChallengeComplete;
        currentChallenge = DataManager.data.GetTodaysChallengedIndex;

        lastDay = DataManager.data.LastDayPlay;
        currentDay = System.DateTime.Now.Date.DayOfYear;


        // Init_Challenge must run first: it may reset currentChallenge and the saved flags that
        // Initialize_Challenge_Data then loads.
        Init_Challenge();
        Initialize_Challenge_Data();
        // AdjustImageSize has an empty body, so this call changes nothing.
        AdjustImageSize(word.Alphabets.Count);

        if (GameManager.Instance.currentState == GameManager.GameState.HUDController)
        {
            dailyChallengePanel.SetActive(true);
        }
        else
        {

            // Outside the HUD, the panel choice depends on completion, and
            // SetActiveDefaultGameObject only acts in the DailyChallengePannel state.
            SetActiveDefaultGameObject();
        }

        if (GameManager.Instance.currentState == GameManager.GameState.DailyChallengePannel)
        {
            ShowCoins();
        }

    }

    /// <summary>
    /// Maps the saved reward step to a coin label. Steps 0 and 1 both show 1000 and step 7 shows
    /// 10000; any other value leaves the text unchanged.
    /// </summary>
    private void ShowCoins()
    {
        switch (GameManager.Instance.gameStats.GetRewardDailyChallenge)
        {
            case 0:
                DailyMissionPanelScript.Instance.rewardText.text = "1000";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
            case 1:
                DailyMissionPanelScript.Instance.rewardText.text = "1000";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
            case 2:
                DailyMissionPanelScript.Instance.rewardText.text = "2500";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
            case 3:
                DailyMissionPanelScript.Instance.rewardText.text = "3000";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
            case 4:
                DailyMissionPanelScript.Instance.rewardText.text = "4000";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
            case 5:
                DailyMissionPanelScript.Instance.rewardText.text = "6000";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
            case 6:
                DailyMissionPanelScript.Instance.rewardText.text = "8000";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
            case 7:
                DailyMissionPanelScript.Instance.rewardText.text = "10000";
                DailyMissionPanelScript.Instance.coinImage.SetActive(true);
                break;
        }
        // Shows one tick per completed step. For example, step 3 turns on doneTick[0] to
        // doneTick[2], so doneTick needs at least 7 entries.
        for (int i = 0; i < GameManager.Instance.gameStats.GetRewardDailyChallenge; i++)
        {
            DailyMissionPanelScript.Instance.doneTick[i].gameObject.SetActive(true);
        }

    }

    public void Initialize_Challenge_Data()
    {
        currentIndex = DataManager.data.currentAlphabetIndex;

        word = _AllWords[currentChallenge];

        bool[] boolArr = DataManager.data.IsAlphabetPick;

        // An empty saved array means no progress is stored yet. The word's own list is then
        // assigned by reference, so later picks also change that Words entry.
        if (boolArr.Length == 0)
            IsAlphabetPicked = word.IsAlphabetPicked;
        else
        {
            IsAlphabetPicked = boolArr.ToList<bool>();
        }


        for (int i = 0; i < word.Alphabets.Count; i++)
        {
            DailyChallengeText_Image[i].gameObject.SetActive(true);

            if (GameManager.Instance.currentState == GameManager.GameState.HUDController)
            {

                pauseImagesChanges[i].gameObject.SetActive(true);
            }


            // A letter shows its grey sprite until picked, then its green one; the HUD pause
            // images mirror the same choice.
            if (IsAlphabetPicked[i] == false)
            {
                DailyChallengeText_Image[i].sprite = word.GreyAlphabet[i];

                if (GameManager.Instance.currentState == GameManager.GameState.HUDController)
                {
                    pauseImagesChanges[i].sprite = word.GreyAlphabet[i];
                }
            }
            else
            {
                DailyChallengeText_Image[i].sprite = word.GreenAlphabet[i];

                if (GameManager.Instance.currentState == GameManager.GameState.HUDController)
                {
                    pauseImagesChanges[i].sprite = word.GreenAlphabet[i];
                }
            }
        }

    }
    /// <summary>
    /// Does nothing when today's word is already finished, or when the day is unchanged, so
    /// progress carries on through the day. A new day number resets the reward flag, moves to the
    /// next word, and saves that word's fresh flags, the index, the completion state and the day.
    /// </summary>
    public void Init_Challenge()
    {

        if (isChallengeComplete && lastDay == currentDay)
        {
            return;
        }

        if (lastDay != currentDay)
        {
          
            GameManager.Instance.gameStats.RewardDailyChallenge = 0;

            
            lastDay = currentDay;
            isChallengeComplete = false;

            // Wraps around the list. For example, with 5 words, index 4 becomes 0.
            currentChallenge = ((currentChallenge + 1) % _AllWords.Count);

            DataManager.data.IsAlphabetPick = _AllWords[currentChallenge].IsAlphabetPicked.ToArray();
            DataManager.data.GetTodaysChallengedIndex = currentChallenge;

            DataManager.data.isChallengeComplete = isChallengeComplete;

            DataManager.data.LastDayPlay = lastDay;
        }
    }



    /// <summary>
    /// Returns null once the word is finished. Otherwise it spawns the prefab for currentIndex,
    /// names the instance after that index, and advances the index cyclically.
    /// </summary>
    internal GameObject GetAlphabet()
    {
        if (isChallengeComplete)
            return null;

        int totalAlphabets = word.Alphabets.Count;


        // An out-of-range or already picked position yields nothing this call but still advances
        // the index. For example, with flags [T,F,F,F] and index 0, this call returns null and
        // sets the index to 1, and the next call spawns letter 1.
        if (currentIndex >= totalAlphabets || IsAlphabetPicked[currentIndex])
        {
            currentIndex = (++currentIndex % word.Alphabets.Count);
            return null;
        }

        GameObject alphabet = Instantiate(word.CollectableAlphabets[currentIndex]);
        alphabet.name = currentIndex.ToString();

        currentIndex = (++currentIndex % totalAlphabets);

        return alphabet;

    }

    /// <summary>
    /// value is a letter position and must be within IsAlphabetPicked. The whole array is saved on
    /// every pick, then completion is recomputed before the panels refresh.
    /// </summary>
    internal void UpdateIndexValue(int value)
    {
        IsAlphabetPicked[value] = true;
        DataManager.data.IsAlphabetPick = IsAlphabetPicked.ToArray();

        isDailyChallengeComplete();
        SetActiveDefaultGameObject();

    }
    /// <summary>
    /// Only acts in the DailyChallengePannel state. A finished word shows the timer and hides the
    /// lock button and challenge panel; otherwise the challenge panel is shown.
    /// </summary>
    void SetActiveDefaultGameObject()
    {
        if (GameManager.Instance.currentState == GameManager.GameState.DailyChallengePannel)
        {
            if (isChallengeComplete)
            {
                timerPanel.SetActive(true);
                DailyMissionPanelScript.Instance.lockbtn.SetActive(false);
                dailyChallengePanel.SetActive(false);
            }
            else
            {
                timerPanel.SetActive(false);
                dailyChallengePanel.SetActive(true);
            }
        }



    }
    /// <summary>
    /// Scans the flags in order, and the first unpicked letter marks the word unfinished and
    /// returns. When all are picked, the word is marked finished and the reward step is advanced.
    /// An empty list leaves isChallengeComplete at its previous value.
    /// </summary>
    void isDailyChallengeComplete()
    {
        foreach (bool status in IsAlphabetPicked)
        {
            if (status)
            {
                isChallengeComplete = true;
                DataManager.data.isChallengeComplete = isChallengeComplete;
            }
            else
            {
                isChallengeComplete = false;
                ScriptDontDestory.Instance.isDailyTaskComplete = false;
                DataManager.data.isChallengeComplete = isChallengeComplete;
                return;
            }


        }

        if (isChallengeComplete)
        {
            // Marks a reward as earned; Init_Challenge sets it back to 0 on the next day.
            GameManager.Instance.gameStats.RewardDailyChallenge = 1;
            ScriptDontDestory.Instance.isDailyTaskComplete = true;
            // The reward step goes up once per finished word and wraps to 1 after 7, so rewards
            // cycle every seven completions.
            GameManager.Instance.gameStats.GetRewardDailyChallenge++;

            if ((GameManager.Instance.gameStats.GetRewardDailyChallenge) > 7)
            {
                GameManager.Instance.gameStats.GetRewardDailyChallenge = 1;
            }


        }
    }

    void AdjustImageSize(int value)
    {
    }

}
