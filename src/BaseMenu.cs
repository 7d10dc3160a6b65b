using UnityEngine;

/// <summary>
/// A menu panel; state is the GameManager.GameState it shows.
/// </summary>
public class BaseMenu : MonoBehaviour
{
    public GameManager.GameState state;
}
