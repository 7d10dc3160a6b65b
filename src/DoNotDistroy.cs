/*
 * Marks its GameObject to survive scene loads once Start runs; Update does nothing.
 */
using UnityEngine;

public class DoNotDistroy : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
		
	}
}
