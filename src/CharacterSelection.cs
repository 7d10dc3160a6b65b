using UnityEngine;

/// <summary>
/// This adds nothing to BaseMenu, because its only method is an empty Start.
/// </summary>
public class CharacterSelection : BaseMenu
{

    // Use this for initialization
    void Start()
    {
	
    }
}
