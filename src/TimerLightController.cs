/*
 * Runs a three-light start countdown. Start finds the player and AI car controls by tag and
 * schedules setLight at 0, 1 and 2 seconds. The third call starts gameTimer and schedules
 * destroyTimer one second later. destroyTimer lets both cars run, marks the buttons ready, hides
 * the get-ready object and removes this object.
 */
using UnityEngine;

public class TimerLightController : MonoBehaviour {

    public GameTimer gameTimer;

    public GameObject[] redLights;
    public GameObject[] greenLights;

    CarUserControl carControlsPlayer;
    CarUserControl carControlsAI;
    public GameGUIButtons gameButtons;
    public GameObject getReady;
    /// <summary>
    /// The next light to turn green. Each light array needs at least three entries.
    /// </summary>
    int index;

    // Use this for initialization
    void Start ()
    {

        carControlsPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<CarUserControl>();
        carControlsAI = GameObject.FindGameObjectWithTag("AIPlayer").GetComponent<CarUserControl>();

        // Invoke finds the method by its name string, so renaming setLight or destroyTimer breaks
        // this without a compile error.
        Invoke("setLight", 0);
        Invoke("setLight", 1);
        Invoke("setLight", 2);
    }

    void setLight()
    {
        if (index == 2)
            getReady.SetActive(true);
        greenLights[index].SetActive(true);
        redLights[index].SetActive(false);
        index++;
        if(index == 3)
        {
            Invoke("destroyTimer", 1);
            gameTimer.startTimer();
        }
    }
    void destroyTimer()
    {
        carControlsPlayer.isRunning = true;
        carControlsAI.isRunning = true;
        carControlsPlayer.isRaceStarted = true;
        carControlsAI.isRaceStarted = true;
        gameButtons.isReady = true;
        getReady.SetActive(false);
        Destroy(gameObject);
    }
}
