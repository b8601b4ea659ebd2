// Stand-in for the Google Analytics plug-in: nothing is sent; a logged screen is written to the log.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake() { instance = this; }

    public void LogScreen(string title) { Debug.Log("Analytics screen: " + title); }
}
