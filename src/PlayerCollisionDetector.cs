/*
 * Reacts to the player's trigger contacts by tag. Side walls undo a lane change, and obstacles end
 * the run unless the jetpack is on. Power-ups switch on their effects and advance missions, coins
 * add to the count and return to the pool, and letters advance the daily challenge. Timed
 * follow-ups, such as hiding popups and stopping the coin particle burst, are scheduled with
 * Invoke on this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCollisionDetector : MonoBehaviour
{
	public ParticleEmitter coinPfx;
	private static PlayerCollisionDetector instance = null;
	public Collider playerColliderTriger;
	static Dictionary<string, int> tq;

	private PlayerCollisionDetector()
	{
	}

	public static PlayerCollisionDetector Instance
	{
		get
		{
			// Looks the component up in the scene on first use, since nothing else here assigns
			// instance.
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType<PlayerCollisionDetector>(); // Get PlayerCollisionDetector Object in the World
			}
			
			return instance;
		}
	}

	 
	void OnGUI()
	{
		
		
	}

	void OnTriggerEnter(Collider other)
	{
		switch(other.tag)
		{
			case "Side Collider":
				// Restoring previousLane sends the player back toward the lane it left.
				PlayerScript.instance.currentLane = PlayerScript.instance.previousLane;
				break;

			case "SmallBarigade":
			
			if (PlayerPowerManager.instance.isJetpackEnabled == false) 
			{
					GamePlayManager.instance.GameIsOver();
					PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("DeathOne");
			}
				break;

			case  "LargeBarigade":
			
			// A large barricade can also be passed by rolling under it.
			if(PlayerPowerManager.instance.isJetpackEnabled == false && PlayerScript.instance.isRolling == false)
			{
					GamePlayManager.instance.GameIsOver();
					PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("DeathOne");
			}
				break;

			case "Train":
			
			if (PlayerPowerManager.instance.isJetpackEnabled == false) 
			{
					GamePlayManager.instance.GameIsOver();
					PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("DeathOne");
			}
				break;

			case "Car":
			
			if (PlayerPowerManager.instance.isJetpackEnabled == false) 
			{
					GamePlayManager.instance.GameIsOver();
					PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("DeathOne");
			}
				break;

			
			case "MagnetPower":
				PlayerPowerManager.instance.EnableMagnet();
			GamePlayManager.instance.playerSaveParticle.SetActive(true);
			// The mission counter climbs only while Mission2 is locked, and the pickup that brings
			// it to 3 unlocks the mission; for example, 2 becomes 3 and unlocks at once.
			if(GameManager.Instance.missionThreeCounter <= 3 && PlayerPrefs.GetString("Mission2")=="locked"){
				GameManager.Instance.missionThreeCounter++; 	
			}
			if(GameManager.Instance.missionThreeCounter >= 3 && PlayerPrefs.GetString("Mission2") == "locked") {
				
				PlayerPrefs.SetString("Mission2","Unlocked");
				ScriptDontDestory.Instance.missionCompleteCheck = true;
			}
			SoundManager.Instance.Play_OneShot(SoundManager.Instance._Slide);
			Destroy(other.gameObject);
			
			break;
			
			case "JatPackPower":
			// The pickup is ignored while the death animation plays.
			if(PlayerScript.instance.playerFBX.GetComponent<Animation>().IsPlaying("DeathOne") == false)
				
			{
				GamePlayManager.instance.playerSaveParticle.SetActive(true);
			// Music drops to 0.3 here, but EnableJetPack resets it to 1 and stops the other loop,
			// after which the power-up loop starts.
			SoundManager.Instance.BGM.volume = 0.3f;
			PlayerPowerManager.instance.EnableJetPack();
			SoundManager.Instance.Play_OtherLoop (SoundManager.Instance.unicornPowerUpSound);
			}
			break;
			case "DoubleCoin":
			PlayerPowerManager.instance.EnableDoubleCoin();
			GamePlayManager.instance.playerSaveParticle.SetActive(true);
			// Follows the same counting rule as the magnet mission, for Mission6.
			if(GameManager.Instance.missionSevenCounter <= 3 &&PlayerPrefs.GetString("Mission6")=="locked"){
				GameManager.Instance.missionSevenCounter++; 	
			}
			if(GameManager.Instance.missionSevenCounter >= 3 && PlayerPrefs.GetString("Mission6") == "locked") {
				
				PlayerPrefs.SetString("Mission6","Unlocked");
				ScriptDontDestory.Instance.missionCompleteCheck = true;
			}
			
			SoundManager.Instance.Play_OneShot(SoundManager.Instance._Slide);
			Destroy(other.gameObject);
			
			break;
			
			case "Coin":
			GamePlayGUI.instance.OnCoinCollected();
			SoundManager.Instance.oneshot.Stop();
			SoundManager.Instance.Play_OneShot(SoundManager.Instance._coinsPickUp);
			
			// Particles emit for 0.05 s, and deactivating the coin frees it for reuse by the coin
			// pool.
			coinPfx.emit = true;
			Invoke ("StopCoinPfxEmition", 0.05f);

			other.gameObject.SetActive(false);
			break;
			
			case "alphabet":
				HudController.Instance.dailyChallengePopUp.SetActive(true);
				// The letter object's name must be an integer index, or int.Parse throws.
				_DailyChallengeManager.Instance.UpdateIndexValue(int.Parse(other.name));
				// Challenge data refreshes 0.11 s after the index update, and the popup hides
				// after 2.5 s.
				Invoke ("waitLetter", 0.11f);
				SoundManager.Instance.Play_OneShot(SoundManager.Instance.alphabetSound);
				GamePlayManager.instance.playerSaveParticle.SetActive(true);
				_DailyChallengeManager.Instance.dailyChallengePanel.SetActive(true);
				Invoke ("DisableDailyChallengePopUp", 2.5f);
				Destroy(other.gameObject);
				
				break;
		
		}
		
	
	}

	void waitLetter()
	{
		_DailyChallengeManager.Instance.Initialize_Challenge_Data();
	}
	void DisableDailyChallengePopUp()
	{
		HudController.Instance.dailyChallengePopUp.SetActive(false);
	}

	void DoubleTapPowerSpriteAnim()
	{
		// Shows the double-tap sprite and the particle for 2.5 s.
		HudController.Instance.doubleTapSpriteAnim.SetActive(true);
		GamePlayManager.instance.playerSaveParticle.SetActive(true);
		Invoke ("DeactiveDoulbeTapSpriteAnim", 2.5f);
	}

	void DeactiveDoulbeTapSpriteAnim()
	{
		GamePlayManager.instance.playerSaveParticle.SetActive(false);
		HudController.Instance.doubleTapSpriteAnim.SetActive(false);

	}
	void BgSoundVolumeHigh()
	{
		SoundManager.Instance.BGM.volume = 1f;

	}
	void StopCoinPfxEmition()
	{
		coinPfx.emit = false;
	}
}
