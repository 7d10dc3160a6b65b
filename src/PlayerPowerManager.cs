/*
 * Holds the power-up flags that movement, scoring and animation code read, and runs each timed
 * power. An Enable method sets the flag, fills its HUD bar and schedules the matching Disable,
 * while Update drains the bar each frame until that Disable fires. Collecting a power again
 * cancels the pending Disable first, so the timer restarts.
 */
using UnityEngine;

public class PlayerPowerManager : MonoBehaviour
{
	public static PlayerPowerManager instance;
	
	internal bool isMagnetEnabled;
	internal bool isJetpackEnabled;
	internal bool isDoubleCoinsEnabled;
	internal bool isAlphabetEnable;
	internal bool isUnicornRunPower;
	internal bool isJetPackJustTurnedOff;
	Coroutine jetpackCoins;
	
	// Use this for initialization
	void Awake()
	{
		instance = this;
	}


	
	void Start()
	{	
	}
	
	
	
	void resetRunAnim()
	{
		PlayerAnimationController.instance.PlayRunAnimation();
	}
	
	internal void EnableJetPack()
	{
		PlayerScript.instance.playerFBX.gameObject.SetActive(false);

		// Cancels any run animation still pending from a jump, roll or lane change.
		PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");

		// Only PlayerSelect values 0 to 2 change the flying texture; other values keep the current
		// one.
		switch (GameManager.Instance.gameStats.PlayerSelect) {
		
		case 0:
		 PlayerScript.instance.CurrentFlyingPlayerActive.mainTexture = PlayerScript.instance.Colors[0];
				break;

		case 1:
				PlayerScript.instance.CurrentFlyingPlayerActive.mainTexture = PlayerScript.instance.Colors[1];
				break;

		case 2:
				PlayerScript.instance.CurrentFlyingPlayerActive.mainTexture = PlayerScript.instance.Colors[2];
				break;
		}

		RenderSettings.fogStartDistance = 100.6f;
		RenderSettings.fogEndDistance = 145.6f;
		GamePlayManager.instance.mainCamera.GetComponent<Camera> ().farClipPlane = 140;

		SoundManager.Instance.otherLoop.Stop();
		SoundManager.Instance.BGM.volume = 1f;

		// Makes PlayerScript treat the next landing as the end of a jump, which resets gravity and
		// clears isJetPackJustTurnedOff.
		PlayerScript.instance.hasJumpedFromGround = true;

		// HUD bar indices used here are 0 for magnet, 2 for double coins and 3 for jetpack.
		HudController.Instance.fillBar[3].fillAmount=1;
	
		PlayerScript.instance.speedBoostDueToJetPack = GameManager.Instance.speedBoostDueToJetPack;
		PlayerScript.instance.jetPackObject.SetActive(true);
		// A value of 1 adds the upward component PlayerScript uses when it rebuilds motion on the
		// ground, so the player climbs toward jetPackHeight.
		PlayerScript.instance.isJetPackActive = 1;
		isJetpackEnabled = true;
		
		// isJetpackEnabled is already true here, so DisableUnicornRun plays Flying rather than
		// Run.
		if(instance.isUnicornRunPower)
			DisableUnicornRun();
		
		CancelInvoke("DisableJetPack");
		
		// For example, powerDuration 10 plus a saved Flying upgrade of 5 keeps the jetpack on for
		// 15 s; with no saved value the upgrade adds 0.
		Invoke("DisableJetPack",GameManager.Instance.powerDuration + PlayerPrefs.GetFloat("Flying"));
		
		jetpackCoins = StartCoroutine(UpperCoinsScript.instance.CreateJetpackCoins());
		
	}
	
	internal void DisableJetPack()
	{
		 StopCoroutine(jetpackCoins);
		
		UpperCoinsScript.instance.ResetCoins();
		
		PlayerScript.instance.speedBoostDueToJetPack = 1f;
		PowerUpGenerator.instance.isPowerOnScreen = false;
		// Blocks jumps and rolls until PlayerScript sees the next landing and clears this flag.
		isJetPackJustTurnedOff = true;
		isJetpackEnabled = false;
		
		SoundManager.Instance.otherLoop.Stop();
		
		PlayerScript.instance.isJetPackActive = 0;
		
		// The run model returns and the jetpack hides 0.01 s later.
		Invoke("UniCornHide",0.01f);
		
	}
	void UniCornHide()
	{
		PlayerScript.instance.playerFBX.gameObject.SetActive(true);
		PlayerScript.instance.jetPackObject.SetActive(false);
	}
	internal void EnableMagnet()
	{
		HudController.Instance.fillBar[0].fillAmount = 1;
		
		isMagnetEnabled = true;
		
		HudController.Instance.magnetText.SetActive(true);
		Invoke("DisableMagnetText",2f);
		
		CancelInvoke("DisableMagnet");
		Invoke("DisableMagnet",GameManager.Instance.powerDuration + PlayerPrefs.GetFloat("MagnetTime"));
		
	}
	
	void DisableMagnetText()
	{
		HudController.Instance.magnetText.SetActive(false);
	}
	
	internal void EnableDoubleCoin()
	{
		HudController.Instance.fillBar[2].fillAmount=1;
		
		isDoubleCoinsEnabled = true;
		HudController.Instance.text2x.SetActive(true);
		Invoke("Disable2xText",2f);
		CancelInvoke("DisableDoubleCoin");
		Invoke("DisableDoubleCoin",GameManager.Instance.powerDuration + PlayerPrefs.GetFloat("DoubleCoins"));
	}
	
	
	internal void EnableAlphabaticPower()
	{
		isAlphabetEnable = true;
	}
	
	void Disable2xText()
	{
		HudController.Instance.text2x.SetActive(false);
	}
	
	public void DisableDoubleCoin()
	{
		isDoubleCoinsEnabled = false;
	}
	
	private void DisableUnicornRun()
	{
		HudController.Instance.doubleTapPower.SetActive(false);
		HudController.Instance.doubleTapSpriteAnim.SetActive(false);
		isUnicornRunPower = false;
		PlayerScript.instance.playerFBX.gameObject.SetActive(true);
		if (isJetpackEnabled) {
			PlayerScript.instance.playerFBX.GetComponent<Animation> ().Play ("Flying");
		} else {
			PlayerScript.instance.playerFBX.GetComponent<Animation> ().Play ("Run");
		}
	}
	
	public void DisableMagnet()
	{
		// Clears isPowerOnScreen, as the end of the jetpack does; DisableDoubleCoin leaves it set.
		PowerUpGenerator.instance.isPowerOnScreen = false;
		isMagnetEnabled = false;
	}
	
	
	void MagnetShowPowerBar()
	{
		// This is the per-frame share of a full bar: at 60 fps over 15 s each frame gives about
		// 0.0011, so the units add up to 1 over the power's lifetime.
		float units = Time.deltaTime / (GameManager.Instance.powerDuration + PlayerPrefs.GetFloat("MagnetTime"));
		
		HudController.Instance.ShowMagnetPowerUpBar (units);
	}
	
	
	void DoubleCoinsShowPowerBar()
	{
		float units = Time.deltaTime / (GameManager.Instance.powerDuration + PlayerPrefs.GetFloat("DoubleCoins"));
		
		HudController.Instance.ShowDoubleCoinsPowerUpBar (units);
	}
	
	
	void FlyingShowPowerBar()
	{
		float units = Time.deltaTime / (GameManager.Instance.powerDuration + PlayerPrefs.GetFloat("Flying"));
		HudController.Instance.ShowFlyingPowerUpBar (units);
	}


	void DoubleTapPowerBar()
	{
		float units = Time.deltaTime / (GameManager.Instance.unicronPowerDuration);
		HudController.Instance.ShowDoubleTapPowerUpBar (units);

	}

	void Update()
	{
		if(isJetpackEnabled)
		{
			FlyingShowPowerBar();
		}
		if(isMagnetEnabled)
		{
			MagnetShowPowerBar ();
		}
		if(isUnicornRunPower)
		{
			 DoubleTapPowerBar();
		}
		
		if(isDoubleCoinsEnabled)
		{
			DoubleCoinsShowPowerBar();
		}
		

	}



}// end class
