/*
 * Spawns track blocks at the given positions and parents each one under a single "All Blocks"
 * container that Awake creates, so Awake must run before GenerateBlock. When testBlocks has
 * entries they are used in a fixed rotation; otherwise the first call places firstBlock and every
 * later call picks a random entry of blockPrefabs.
 */
using UnityEngine;

public class BlockManager : MonoBehaviour
{
	public static BlockManager instance;

	public GameObject firstBlock;
	public GameObject[] blockPrefabs;
	public GameObject[] testBlocks;
	GameObject blockContainer;

	/// <summary>
	/// Next testBlocks index. The modulo wraps it, so with three test blocks the calls use 0, 1, 2,
	/// 0.
	/// </summary>
	int count = 0;

	GameObject tempBlock;

	bool isFirstBlock = true;

	void Awake ()
	{
		instance = this;
		blockContainer = new GameObject ("All Blocks");
	}

	internal void GenerateBlock (Vector3 pos)
	{
		if (testBlocks.Length != 0) {
			tempBlock = Instantiate (testBlocks [count], pos, Quaternion.identity);
			tempBlock.transform.parent = blockContainer.transform;
			count++;
			count = count % testBlocks.Length;
		} else {
			if (isFirstBlock) {
				tempBlock = Instantiate (firstBlock, pos, Quaternion.identity);
				tempBlock.transform.parent = blockContainer.transform;
				isFirstBlock = false;
			} else {
				// The integer Random.Range excludes its upper bound, so every prefab index from 0
				// to Length - 1 can be drawn.
				int randomIndex = Random.Range (0, blockPrefabs.Length);
				tempBlock = Instantiate (blockPrefabs [randomIndex], pos, Quaternion.identity);
				tempBlock.transform.parent = blockContainer.transform;
			}
		}
	}
}
