/*
 * Places coin rows on a block's free lanes at start. For each train slot of the BlockScript, any
 * lane holding nothing or a barricade gets, half the time, a row of three pooled coins spaced
 * along z.
 */
using UnityEngine;

public class GenerateCoinsInBlock : MonoBehaviour
{
	BlockScript myBlockScript;
	
	ItemType[] leftLaneItem;
	ItemType[] centerLaneItem;
	ItemType[] rightLaneItem;
	
	int noOfCoinInOneRow = 3;

	// Use this for initialization
	void Start()
	{
		myBlockScript = GetComponent<BlockScript>();
		
		leftLaneItem = myBlockScript.leftLaneItem;
		centerLaneItem = myBlockScript.centerLaneItem;
		rightLaneItem = myBlockScript.rightLaneItem;
		
		GenerateCoins();
	}
	
	void GenerateCoins()
	{
		// The bound comes from the left array, so the center and right arrays must be at least as
		// long.
		for(int i = 0; i < myBlockScript.leftLaneItem.Length; i++)
		{
			if(leftLaneItem[i] == ItemType.None || leftLaneItem[i] == ItemType.Barigade)
			{
				GenerateCoins(0, i);
			}
			if(centerLaneItem[i] == ItemType.None || centerLaneItem[i] == ItemType.Barigade)
			{
				GenerateCoins(1, i);	
			}
			if(rightLaneItem[i] == ItemType.None || rightLaneItem[i] == ItemType.Barigade)
			{
				GenerateCoins(2, i);
			}
		}
	}

	public void GenerateCoins(int laneIndex, int positionIndex)
	{
		if(Random.value < 0.5f)
			return;


		float xPos = GameManager.Instance.lanePositions[laneIndex];
		float yPos = 0;
		float zPos = 0;
		
		for(int i = 0; i < noOfCoinInOneRow; i ++)
		{
			// For example, with block z 100, slot 2, trainLength 20, initialTrainGap 10 and
			// gapBetweenCoins 2, the coins sit at z 153, 155 and 157.
			zPos = transform.position.z + positionIndex * myBlockScript.trainLength + myBlockScript.initialTrainGap + 3;
			zPos += i * GameManager.Instance.gapBetweenCoins;
			
			GameObject temp= ObjectPoolingManager.instance.coinPool.GetObject();
			temp.transform.position = new Vector3(xPos, yPos, zPos);

			temp.SetActive(true);
		}
	}
}
