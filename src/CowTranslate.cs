using UnityEngine;

public class CowTranslate : MonoBehaviour
{
    public int speed;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Vector3.back is applied in local space. Multiplying by deltaTime makes speed a rate in
        // units per second.
        transform.Translate(Vector3.back * Time.deltaTime * speed);
    }
}
