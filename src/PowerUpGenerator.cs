/*
 * Spawns a random power-up in one of the first three lanes, keeping the given y and z; while
 * isPowerOnScreen is true, later calls do nothing.
 */
using UnityEngine;

public class PowerUpGenerator : MonoBehaviour
{
    public static PowerUpGenerator instance;
    public GameObject[] powerUps;
    internal bool isPowerOnScreen;
    void Awake()
    {
        instance= this;
    }
    internal void GenerateRandomPower(Vector3 pos)
    {
        if (isPowerOnScreen)
            return;
        isPowerOnScreen = true;

        pos.x = GameManager.Instance.lanePositions[Random.Range(0, 3)];
        Instantiate(powerUps[Random.Range(0, powerUps.Length)], pos, Quaternion.identity);
    }
}
