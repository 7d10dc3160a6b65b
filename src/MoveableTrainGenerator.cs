/*
 * Spawns a random moving train prefab under this object at the given point, moved onto a random
 * lane; Awake publishes the static instance.
 */
using UnityEngine;

public class MoveableTrainGenerator : MonoBehaviour {
	public static MoveableTrainGenerator instance;
	public GameObject[] moveAbleTrains;

	void Awake()
	{
        instance = this;

    }
	internal void GenerateTrain(Vector3 pos)
	{
		// Integer Random.Range excludes its upper bound, so the lane index is 0, 1 or 2.
		pos.x = GameManager.Instance.lanePositions[UnityEngine.Random.Range(0, 3)];
		GameObject go=Instantiate(moveAbleTrains[UnityEngine.Random.Range(0, moveAbleTrains.Length)]);
		go.transform.position = pos;
		go.transform.parent = this.gameObject.transform;

	}
}
