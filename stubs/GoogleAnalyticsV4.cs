// Stands in for the Google Analytics component: it prints what it would send.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession()
    {
        Debug.Log("GoogleAnalytics: start session");
    }

    public void LogScreen(string title)
    {
        Debug.Log("GoogleAnalytics: screen " + title);
    }
}
