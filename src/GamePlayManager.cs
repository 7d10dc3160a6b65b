/*
 * Holds the run's shared scene references and moves Game.gameState from Start to Playing to
 * GameOver. On scene load it restarts the music, and after a restart from game over it starts the
 * run and the HUD at once. At game over it saves a beaten high score and shows the popup a second
 * later.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
	public static GamePlayManager instance;
	public GameObject mainCanvas;
	public GameObject mainCamera;
	public int firstTimeSaveCoins;
	public GameObject player;

	public GameObject playerSaveParticle;
	public bool checkSaveMe;

	public GameObject player3;
	public GameObject[] unicornGirls;

	private GamePlayManager()
	{
	}

	public static GamePlayManager Instance
	{
		get
		{
			// Falls back to a scene search when Awake has not yet set the instance.
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType<GamePlayManager>(); // Get GamePlayManager Object in the World
			}
			
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
	}

	public void PlayerColider()
	{
		// Collisions come back 1.1 s later; Collider also resumes coin pulling if the magnet is
		// still on.
		Invoke ("Collider", 1.1f);
	}

	void Collider()
	{
		
		player.GetComponent<CharacterController>().detectCollisions = true;

		if(PlayerPowerManager.instance.isMagnetEnabled)
		{
			CoinScript.Instance.moveCoinTowardsPlayer = true;
		}

	}
	void Start()
	{
		Game.gameState = Game.GameState.Start;

		SoundManager.Instance.BGM.volume = 1f;
		SoundManager.Instance.otherLoop.Stop ();
		SoundManager.Instance.Play_BGM (SoundManager.Instance.bgm);

		if (ScriptDontDestory.Instance.checkFromGameOver == true) 
		{
			PlatformManager.instance.gameStartFunction();
			GamePlayManager.instance.player.SetActive(true);

			MenuManager.Instance.PushMenu(GameManager.GameState.HUDController);
			ScriptDontDestory.Instance.checkFromGameOver = false;
		} 
	}
	
	internal void StartGame()
	{

		// Repeat calls change nothing.
		if(Game.gameState == Game.GameState.Playing)
		    return;

		Game.gameState = Game.GameState.Playing;
	}
	
	internal void GameIsOver()
	{
		// This guard stops several crash triggers in one run from saving and scheduling the popup
		// more than once.
		if(Game.gameState == Game.GameState.GameOver)
			return;
		
		Game.gameState = Game.GameState.GameOver;

		if (GamePlayGUI.instance.score > GameManager.Instance.gameStats.HighScore)
			GameManager.Instance.gameStats.HighScore = GamePlayGUI.instance.score;
		
		GamePlayGUI.instance.Invoke("ShowGameOverPopup",1f);
	}

	/// <summary>
	/// Shows the playing objects that the pause hid.
	/// </summary>
	public void ShowAllPlayingObjects()
	{
		player.SetActive(true);
	}

}
