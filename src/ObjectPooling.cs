/*
 * Hands out the first inactive pooled object; otherwise it instantiates a random prefab from
 * objectToPool, parents it here and adds it to the pool.
 */
using UnityEngine;
using System.Collections;

public class ObjectPooling : MonoBehaviour
{
	public GameObject[] objectToPool;
	
	internal ArrayList objectArrayList = null;

	void Awake()
	{
		objectArrayList = new ArrayList();
	}

	internal GameObject GetObject()
	{
		GameObject tempObject = null;

		for(int i = 0; i < objectArrayList.Count; i ++)
		{
			// A handed-out object still counts as free until it is activated, so callers must
			// activate it before the next GetObject call.
			if(!((GameObject)objectArrayList[i]).activeSelf  )
			{
				tempObject =(GameObject) objectArrayList[i];
				break;
			}
		}
		
		if(tempObject != null)
		{
		
			return tempObject;
		}
		else
		{
			tempObject = Instantiate(objectToPool[Random.Range(0,objectToPool.Length)],Vector3.zero,Quaternion.identity);
			tempObject.transform.parent = transform;
			objectArrayList.Add(tempObject);
			return tempObject;
		}

	}
}
