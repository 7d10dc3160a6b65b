/*
 * Exposes the scene's coin, train and barricade pools through a static instance set in Awake, so
 * spawners can reach them.
 */
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour
{
	public static ObjectPoolingManager instance;

	public ObjectPooling coinPool;
	public ObjectPooling redTrainPool;
	public ObjectPooling greenTrainPool;
	public ObjectPooling slantTrainPool;
	public ObjectPooling smallBarigadePool;
	public ObjectPooling largeBarigadePool;


	void Awake()
	{
		instance = this;
	}
}
