using UnityEngine;

/// <summary>
/// Flags kept across scene loads. The first instance lives on (DoNotDistroy keeps its object); a
/// copy made by a later load destroys itself.
/// </summary>
public class ScriptDontDestory : MonoBehaviour
{
    public static ScriptDontDestory Instance;

    public bool isDailyTaskComplete;
    public bool missionCompleteCheck;
    public bool checkFromGameOver;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }
}
