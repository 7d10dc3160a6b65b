/*
 * Shows short gesture hints (the up arrow, the down arrow or the left-right object) while the
 * tutorial flag is on, and hides them two seconds later. The flag lives in PlayerPrefs under
 * "Tutorial": 0 means hints play and 1 means off, a first run stores 0, and TutorailOff writes 1.
 * A separate PlayerPrefs counter, "SETCOUNT", is exposed through countValue and copied into the
 * static Setvalue in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Defaults to true, so a first run with no saved key shows hints.
    /// </summary>
    bool isTutorialPlay = true;

    string tutorialKey = "Tutorial";
    public static TutorialManager Instance = null;

    [Header("____________________________________")]
    [Header("Arrows Image")]
    public Image upArrow, DownArrow;
    public GameObject LeftRight;

    [HideInInspector]
    public static int Setvalue;
    private void Awake()
    {

        Instance = this;

        if (PlayerPrefs.HasKey(tutorialKey))
        {
            if (PlayerPrefs.GetInt(tutorialKey, 0) == 0)
            {
                isTutorialPlay = true;
            }
            else
            {
                isTutorialPlay = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt(tutorialKey, 0);
        }

        Setvalue = countValue;
    }


    public int countValue
    {
        get
        {
            return PlayerPrefs.GetInt("SETCOUNT", 0);
        }
        set
        {
            PlayerPrefs.SetInt("SETCOUNT", value);
        }

    }
    public void StartTutorail()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void JumpText()
    {
        if (isTutorialPlay)
        {
            upArrow.gameObject.SetActive(true);
            // The timed call hides all three hints. If two hints are started within 2 s, the first
            // timer hides both.
            Invoke("DisAbleText", 2);
        }

    }
    public void SlideText()
    {
        if (isTutorialPlay)
        {
            DownArrow.gameObject.SetActive(true);
            Invoke("DisAbleText", 2);
        }

    }
    public void TiltLeftRight()
    {
        if (isTutorialPlay)
        {
            LeftRight.SetActive(true);
            Invoke("DisAbleText", 2);
        }

    }

    void DisAbleText()
    {
        LeftRight.SetActive(false);
        DownArrow.gameObject.SetActive(false);
        upArrow.gameObject.SetActive(false);

    }

    /// <summary>
    /// Hides every hint at once, without waiting for a pending timer.
    /// </summary>
    public void GameOver()
    {
        LeftRight.SetActive(false);
        DownArrow.gameObject.SetActive(false);
        upArrow.gameObject.SetActive(false);

    }

    public void TutorailOff()
    {
        // Writes 1, so the next Awake reads the tutorial as off.
        PlayerPrefs.SetInt(tutorialKey, 1);
        isTutorialPlay = false;
    }

}
