/*
 * Builds the endless track. At run start it lays minNoOfPlatform platforms end to end, each placed
 * at the previous one's spawn point child. As each platform falls behind the camera, it is moved
 * to the front, and the new stretch gets a power-up, a daily-challenge letter, a moving train and
 * obstacle blocks.
 */
using UnityEngine;
using System.Collections;

public class PlatformManager : MonoBehaviour
{
	public static PlatformManager instance;
	public Vector3 startPos;
	
	public GameObject[] platform;
	internal Vector3 spawnPoint;
	internal Vector3 spawnPoint2;
	
	public ArrayList platformArrayList;
	private int Count;

	public int minNoOfPlatform = 4;

	 
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start()
	{
	}

	public void gameStartFunction()
	{
				platformArrayList = new ArrayList();
				spawnPoint = startPos;
				StartCoroutine(GenerateInitialPlatforms());
				GamePlayManager.instance.StartGame();

	}
	
	IEnumerator GenerateInitialPlatforms()
	{
		for(int i = 0; i <  minNoOfPlatform; i ++)
		{
			Count++;
			// Count picks the prefab, so platform needs at least minNoOfPlatform entries;
			// platforms appear 0.3 s apart.
			GameObject temp = Instantiate(platform[Count-1], spawnPoint, Quaternion.identity);
			spawnPoint = temp.transform.Find ("Spwan Point").position;
			platformArrayList.Add(temp);	
			BlockManager.instance.GenerateBlock(temp.transform.position);
			yield return new WaitForSeconds(0.3f);
		}
		
	}
	
	internal void RePosition(Transform temp)
	{
		// spawnPoint always marks the far end of the newest platform.
		temp.position = spawnPoint;
		spawnPoint = temp.Find("Spwan Point").position;
		PowerUpGenerator.instance.GenerateRandomPower(spawnPoint);
		// The daily word's next letter, when there is one, goes in a random lane at the new spawn
		// point.
		GameObject alphabet = _DailyChallengeManager.Instance.GetAlphabet();
		if(alphabet != null)
			alphabet.transform.position = new Vector3(GameManager.Instance.lanePositions[Random.Range(0, 3)], spawnPoint.y, spawnPoint.z);
		MoveableTrainGenerator.instance.GenerateTrain(spawnPoint);
		
		BlockManager.instance.GenerateBlock(temp.transform.position);
		
		
	}
}
