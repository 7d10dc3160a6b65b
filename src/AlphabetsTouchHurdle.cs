/*
 * When a collider tagged "Train" enters this object's trigger, the object moves 2 units up and 4
 * along z.
 */
using UnityEngine;

public class AlphabetsTouchHurdle : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Train")
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z + 4f);
        }
    }
}
