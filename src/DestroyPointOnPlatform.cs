/*
 * Each second, from one second after Start, hands the parent platform to PlatformManager for
 * recycling once the camera passes it.
 */
using UnityEngine;

public class DestroyPointOnPlatform : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		InvokeRepeating("CheckForCameraPosition", 1f, 1f);
	}
	
	public void CheckForCameraPosition()
	{
		if(transform.position.z < Camera.main.transform.position.z)
		{
			PlatformManager.instance.RePosition(transform.parent);
		}
	}
}
