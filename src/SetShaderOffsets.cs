/*
 * Sets _QOffset on the shared material once, changing every renderer that uses it.
 */
using UnityEngine;

public class SetShaderOffsets : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<Renderer>().sharedMaterial.SetVector("_QOffset", GameManager.Instance.platformCurveAmount);
    }
}
