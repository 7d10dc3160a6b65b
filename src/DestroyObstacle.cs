using UnityEngine;

public class DestroyObstacle : MonoBehaviour
{
	void OnEnable()
	{
		// Polls once a second instead of every frame; the check runs first one second after each
		// enable, and a poll left from an earlier enable is cancelled first.
		CancelInvoke("CheckForCameraPosition");
		InvokeRepeating("CheckForCameraPosition", 1f, 1f);
	}
	
	void CheckForCameraPosition()
	{
		// Once the piece is behind the camera, the whole parent is deactivated so the pool can
		// hand it out again.
		if(transform.position.z < Camera.main.transform.position.z)
		{
			transform.parent.gameObject.SetActive(false);
		}
	}
}
