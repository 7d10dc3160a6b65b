/*
 * Keeps the camera behind its target during play. Awake records the starting height and the depth
 * offset. Then, in each LateUpdate while the state is HUDController, the camera eases sideways
 * toward the target and follows its vertical base height with a speed cap.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]


public class CameraFollowScript : MonoBehaviour
{
		public	Transform target;
		float distance;
		float height;
		float currentHeight;
		public float horizontalSpeed=2.0f;
		float currentXPos;
		float currentBaseHeight;
		public float baseHeight;
		public Transform lerpHeight, lerpBase;

		void Awake ()
		{
				height = transform.position.y;
				distance = transform.position.z - target.position.z;
				currentHeight = height;
		}

		void LateUpdate ()
		{

				if (GameManager.Instance.currentState == GameManager.GameState.HUDController) {
						if (!target)
								return;
				
						// Lerp with the factor horizontalSpeed * deltaTime closes that fraction of
						// the gap each frame; for example 2 * 0.02 closes 4 percent.
						currentXPos = Mathf.Lerp (currentXPos, target.position.x, horizontalSpeed * Time.deltaTime);
						baseHeight = Mathf.Lerp (baseHeight, target.position.y, horizontalSpeed * Time.deltaTime);
						// While the target is grounded, using the jetpack, or has just turned the
						// jetpack off, the base snaps to the target's height. Only in other
						// airborne frames does it trail behind through the lerp above.
						if (PlayerScript.instance.controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled) {
								baseHeight = target.transform.position.y;
						}
						if (PlayerPowerManager.instance.isJetPackJustTurnedOff) {
								baseHeight = target.transform.position.y;	
						}
						// The applied height moves at most 50 units per second toward baseHeight,
						// which smooths out those snaps.
						currentBaseHeight = Mathf.MoveTowards (currentBaseHeight, baseHeight, 50 * Time.deltaTime);
						transform.position = new Vector3 (currentXPos, currentHeight + currentBaseHeight, target.position.z + distance);
				}
		}
}
