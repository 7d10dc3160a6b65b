/*
 * Each second, from one second after Start, destroys the parent power-up once the camera passes it
 * and clears the on-screen power-up flag.
 */
using UnityEngine;

public class DestroyPowerUp : MonoBehaviour
{
	void Start()
	{
		InvokeRepeating("CheckForCameraPosition", 1f, 1f);		
	}

	void CheckForCameraPosition()
	{
		if(transform.position.z < Camera.main.transform.position.z)
		{
			PowerUpGenerator.instance.isPowerOnScreen = false;
			Destroy(transform.parent.gameObject);
		}
	}
}
