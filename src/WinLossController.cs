/*
 * Shows the win window when the stored win status is 1, and otherwise the loss window. A missing
 * value counts as a loss.
 */
using UnityEngine;

public class WinLossController : MonoBehaviour {

    public GameObject winWindow;
    public GameObject lossWindow;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt(GC.GameWinStatus, 0) == 1)
        {
            winWindow.SetActive(true);
        }
        else
        {
            lossWindow.SetActive(true);
        }
    }
}
