/*
 * Provides a public method that switches the assigned particle GameObject on.
 */
using UnityEngine;

public class AnimParticleScript : MonoBehaviour
{
    public GameObject particleObj;
	// Use this for initialization
	void Start ()
    {
	
	}

    public void animParticleFunc()
    {
        particleObj.SetActive(true);
    }
}
