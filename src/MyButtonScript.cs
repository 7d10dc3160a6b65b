/*
 * Turns a mouse click on this object's collider into a delayed call, by name, of a method on
 * another script, with an optional click sound.
 */
using UnityEngine;

public class MyButtonScript : MonoBehaviour
{
    public MonoBehaviour scriptToCall;
    public string methodToInvoke;
    public AudioSource soundOnClick;

    // Use this for initialization
    void Start()
    {
    }

    void OnMouseDown()
    {
        if (scriptToCall == null) return;       
        if (soundOnClick != null) soundOnClick.Play();
        // Invoke finds methodToInvoke by its string name and runs it 0.2 seconds later.
        scriptToCall.Invoke(methodToInvoke, .2f);

    }
}
