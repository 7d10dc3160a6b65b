/*
 * Restores the player's run or flying animation after jumps, rolls, lane changes and power-ups,
 * which schedule PlayRunAnimation with Invoke.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour
{
	public static PlayerAnimationController instance;
	
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start()
	{
		
	}
	
	public void PlayRunAnimation()
	{
		// Rolling ends even when the run is not in play, and no animation is chosen while unicorn
		// run is on.
		PlayerScript.instance.isRolling = false;

		if(Game.gameState != Game.GameState.Playing)
			return;

		if (PlayerPowerManager.instance.isUnicornRunPower == false && PlayerPowerManager.instance.isJetpackEnabled == false) 
		{
			PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Run");
			transform.localRotation = Quaternion.identity;
		}

		if (PlayerPowerManager.instance.isJetpackEnabled == true && PlayerPowerManager.instance.isUnicornRunPower == false) {
		
			PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Flying");
		}

	}

	/// <summary>
	/// Plays Flying on every unicorn rider.
	/// </summary>
	void girlsSittingOnUnicornAnim()
	{
		for(int i=0; i < GamePlayManager.instance.unicornGirls.Length; i++)
		{
			GamePlayManager.instance.unicornGirls[i].GetComponent<Animation>().Play("Flying");
		}
	}
}
