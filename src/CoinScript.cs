/*
 * Spins a coin. Once the magnet power is on and the trigger tagged CoinCollector touches the coin,
 * it moves toward the player every frame until the coin is disabled.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{

	public GameObject coinRenderer;
	private static CoinScript instance;

	private CoinScript ()
	{
	}
	
	public static CoinScript Instance {
		get {
			if (instance == null)
				instance = FindObjectOfType (typeof(CoinScript)) as CoinScript;
			return instance;
		}
	}

	public float speed = 50;
	public bool moveCoinTowardsPlayer;

	void Start ()
	{
		moveCoinTowardsPlayer = false;
	}

	void LateUpdate ()
	{
		transform.Rotate (Vector3.up * Time.deltaTime * 120);
		if (moveCoinTowardsPlayer) {
            // Moves at most speed units per second, in local coordinates, toward the player's
            // local position.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition,
                PlayerScript.instance.transform.localPosition, speed * Time.deltaTime);
        }
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("CoinCollector") && PlayerPowerManager.instance.isMagnetEnabled) {
			moveCoinTowardsPlayer = true;
		}
	}

	void OnDisable ()
	{
		// Clearing the flag here means a coin that is disabled and later enabled again starts out
		// stationary.
		moveCoinTowardsPlayer = false;
	}
}
