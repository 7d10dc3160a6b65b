/*
 * Removes its GameObject in Awake, before its Start or Update can run.
 */
using UnityEngine;

public class DestroyOnStart : MonoBehaviour {
	void Awake () {
		Destroy(gameObject);
	}
}
