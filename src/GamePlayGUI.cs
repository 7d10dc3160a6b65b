/*
 * Drives the in-run HUD. Each frame it turns the player's forward distance into the score, shows a
 * new-best banner once, and at score thresholds raises the player's speed and tightens fog and
 * camera range. Coin pickups reported by the collision detector add to both the run's count and
 * the saved stats. The game-over and restart actions go through MenuManager and GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class GamePlayGUI : MonoBehaviour
{	
	public static GamePlayGUI instance;
	
	internal int score;
	internal int coinsCollected;
	public GameObject gameOverScreenPrefab;
	public GameObject highScoreText;
	public GameObject Coin2XBtn;
    public Text[] coinsNumber;
	public Text scoreText;
	public Text coinText;

	public GameObject videoAdsPopUp;

	public bool oneTimeShowHighScoreText;

	private bool speedCheck1,speedCheck2,speedCheck3,speedCheck4;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{    
	}
	void disableAdsPopUp()
	{
		videoAdsPopUp.SetActive(false);

	}

	
	/// <summary>
	/// Adds two coins per pickup while double coins is active and one otherwise, to both the run
	/// total and the persisted total.
	/// </summary>
	internal void OnCoinCollected()
	{
		if (PlayerPowerManager.instance.isDoubleCoinsEnabled)
		{
			coinsCollected += 2;
			GameManager.Instance.gameStats.CoinsCount += 2;
		}
		else
		{
			coinsCollected++;
			GameManager.Instance.gameStats.CoinsCount++;
		}
		
		coinText.text = coinsCollected.ToString();
	}
	
	// Update is called once per frame
	void Update()
	{
		// Score is the distance along z less a 2-unit start offset, truncated and floored at 0;
		// for example, z = 1502.7 gives 1500 and z = 1.5 gives 0.
		score = (int)(PlayerScript.instance.transform.position.z - 2);
		score = Mathf.Max(0, score);
		scoreText.text = score.ToString();
		
		// The banner shows while the score beats the stored best; highScoreShow hides it after 1.5
		// s and sets the flag, so it does not show again.
		if (score > GameManager.Instance.gameStats.HighScore && oneTimeShowHighScoreText == false)
		{
			
			highScoreText.SetActive(true);
			
			Invoke("highScoreShow",1.5f);
			
		}


		// Only one branch can fire per frame, so crossing two thresholds at once applies them on
		// later frames.
		if (score > 3000 && speedCheck1 == false) {
			// Thresholds are strict: a score of 3000 keeps the start speed, while 3001 sets speed
			// 45 and a far clip plane of 200.
			PlayerScript.instance.speed = 45;
			GamePlayManager.instance.mainCamera.GetComponent<Camera> ().farClipPlane = 200;
			speedCheck1 = true;
		} 
		else if (score > 6000 && speedCheck2 == false) {
			speedCheck2 = true;
			PlayerScript.instance.speed = 50;
			GamePlayManager.instance.mainCamera.GetComponent<Camera> ().farClipPlane = 150;
			RenderSettings.fogStartDistance = 120.6f;
			RenderSettings.fogEndDistance = 165.6f;
		}
		else if (score > 9000 && speedCheck3 == false) {
			speedCheck3 = true;
			PlayerScript.instance.speed = 55;
			GamePlayManager.instance.mainCamera.GetComponent<Camera> ().farClipPlane = 140;
			RenderSettings.fogStartDistance = 120.6f;
			RenderSettings.fogEndDistance = 165.6f;
		}

		else if (score > 14000  && speedCheck4 == false) {
			PlayerScript.instance.speed = 60;
			RenderSettings.fogStartDistance = 100.6f;
			RenderSettings.fogEndDistance = 145.6f;
			GamePlayManager.instance.mainCamera.GetComponent<Camera> ().farClipPlane = 135;
			speedCheck4 = true;
			}

	}
	
	public void highScoreShow()
	{
		highScoreText.SetActive(false);

		oneTimeShowHighScoreText = true;
	}	
	/// <summary>
	/// Reached through GamePlayManager.GameIsOver, which invokes it one second after the crash.
	/// </summary>
	internal void ShowGameOverPopup()
	{
		MenuManager.Instance.PushMenu(GameManager.GameState.GameOver);
	}

	/// <summary>
	/// Loads the scene again; checkFromGameOver makes GamePlayManager.Start begin the run at once.
	/// </summary>
	public void RestartButtonClicked()
	{
		ScriptDontDestory.Instance.checkFromGameOver = true;
		GameManager.Instance.BackToState(GameManager.GameState.MainMenu);
	}

	public void MainMenuButtonClicked()
	{
		GameManager.Instance.BackToState(GameManager.GameState.MainMenu);
	}
}
