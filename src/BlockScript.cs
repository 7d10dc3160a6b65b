/*
 * Places the obstacles for one track block from three lane arrays, one entry per slot along the
 * block. Start may first mirror the left and right lanes. PopulateBlocks then walks each lane in
 * turn, takes trains and barricades from shared object pools, positions them relative to this
 * block and activates them. Consecutive Train entries in a lane share one colour.
 */
using UnityEngine;


public class BlockScript : MonoBehaviour
{
	public static BlockScript instance;

	//entries for LeftLane, CenterLane and RightLane.
	public ItemType[] leftLaneItem;
	public ItemType[] centerLaneItem;
	public ItemType[] rightLaneItem;

	internal float initialTrainGap = 150;
	internal float trainLength = 25;

	string currentTrainType = string.Empty;
	string currentMoveType = string.Empty;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		SwapLanes ();
		PopulateBlocks ();
	}

	void SwapLanes ()
	{
		float randomValue = Random.value;

		// Half the time the left and right lane data are swapped, so one layout also appears
		// mirrored; the center lane never moves.
		if (randomValue < 0.5f) {
			ItemType[] tempLane = leftLaneItem;
			leftLaneItem = rightLaneItem;
			rightLaneItem = tempLane;
		}
	}

	internal void PopulateBlocks ()
	{
		PopulateAColumn (leftLaneItem, 0);
		PopulateAColumn (centerLaneItem, 1);
		PopulateAColumn (rightLaneItem, 2);
	}

	void PopulateAColumn (ItemType[] data, int lanePos)
	{
		// The colour is reset for each lane, so a run never carries over from the previous lane.
		// Any non-Train entry, Nothing included, also ends a run, because the reset comes before
		// the continue.
		currentTrainType = string.Empty;
		for (int i = 0; i < data.Length; i++) {

			if (data [i] != ItemType.Train)
				currentTrainType = string.Empty;
			if (data [i] == ItemType.Nothing)
				continue;
			if (data [i] == ItemType.Train)
				CreateTrain (i, lanePos);
			if (data [i] == ItemType.SlantTrain)
				CreateSlantTrain (i, lanePos);
			if (data [i] == ItemType.Barigade)
				CreateBarigade (i, lanePos);
		}
	}

	void CreateTrain (int i, int lanePos)
	{
		float xPos = GameManager.Instance.lanePositions [lanePos];
		float yPos = 0;
		// Slot i sits initialTrainGap + i * trainLength ahead of the block origin; for example
		// slot 2 is at 150 + 2 * 25 = 200.
		float zPos = initialTrainGap + i * trainLength;
		Vector3 pos = new Vector3 (xPos, yPos, zPos) + transform.position;

		GameObject tempItem;

		// The first Train in a run picks red or green with equal odds, and later Trains in the
		// same run reuse the stored colour. For example, Train, Train, Nothing, Train gives two
		// trains of one colour, then a fresh pick.
		if (currentTrainType == string.Empty) {
			int redOrGreen = Random.Range (0, 2);
			if (redOrGreen == 0) {
				tempItem = ObjectPoolingManager.instance.redTrainPool.GetObject ();
				currentTrainType = "Red";
			} else {
				tempItem = ObjectPoolingManager.instance.greenTrainPool.GetObject ();
				currentTrainType = "Green";
			}
		} else if (currentTrainType == "Red")
			tempItem = ObjectPoolingManager.instance.redTrainPool.GetObject ();
		else if (currentTrainType == "Green")
			tempItem = ObjectPoolingManager.instance.greenTrainPool.GetObject ();
		else
			tempItem = ObjectPoolingManager.instance.greenTrainPool.GetObject ();

		// The pooled object is moved to its slot before it is activated.
		tempItem.transform.position = pos;

		tempItem.SetActive (true);
	}

	void CreateSlantTrain (int i, int lanePos)
	{
		float xPos = GameManager.Instance.lanePositions [lanePos];
		float yPos = 0;
		float zPos = initialTrainGap + i * trainLength;
		Vector3 pos = new Vector3 (xPos, yPos, zPos) + transform.position;
		GameObject tempItem = ObjectPoolingManager.instance.slantTrainPool.GetObject ();
		tempItem.transform.position = pos;
		tempItem.SetActive (true);
	}

	void CreateBarigade (int i, int lanePos)
	{
		float xPos = GameManager.Instance.lanePositions [lanePos];
		float yPos = 0;
		float zPos = initialTrainGap + i * trainLength;
		Vector3 pos = new Vector3 (xPos, yPos, zPos) + transform.position;
		
		GameObject tempItem;
		// Small and large barricades are chosen with equal odds for each slot.
		if (Random.value < 0.5f)
			tempItem = ObjectPoolingManager.instance.smallBarigadePool.GetObject ();
		else
			tempItem = ObjectPoolingManager.instance.largeBarigadePool.GetObject ();
		tempItem.transform.position = pos;
		tempItem.SetActive (true);
	}
}
