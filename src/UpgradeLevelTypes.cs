/*
 * Tab button that opens one of the three upgrade menus and hides the other two. A touch that ends
 * over it, or a mouse release off Android, calls ActionUp, which switches on Btn. A touch that
 * begins over it, or a mouse hover, plays the click sound when the stored sound value is 1.
 */
using UnityEngine;

public class UpgradeLevelTypes : MonoBehaviour {

    public enum UpgradeLevelType
    {
        Acc,
        Speed,
        Hand
    }

    public GameObject AccMenu;
    public GameObject SpeedMenu;
    public GameObject HandMenu;
    public AudioClip btn_sound;

    /// <summary>
    /// Chosen per instance, so three copies of this component cover the three tabs.
    /// </summary>
    public UpgradeLevelType Btn;

    // Use this for initialization
    void Start ()
    {
    }

    void play_btn_sound()
    {
		if(PlayerPrefs.GetInt(GC.Sound) == 1)
			audio.PlayOneShot(btn_sound);
    }

    // Update is called once per frame
    void Update ()
    {
        // Each touch is handled on its own, and any touch that ends over the button opens its
        // menu.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        play_btn_sound();
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        ActionUp();
                    }
                }
            }
        }
    }

    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            play_btn_sound();
        }
    }

    /// <summary>
    /// Exit does nothing, since this button never changes its texture.
    /// </summary>
    void OnMouseExit()
    {
        if (!IsMobile())
        {
        }
    }

    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    private void ActionUp()
    {
        // All three menus are set every time, so exactly one is active after a press whatever was
        // shown before. All three references must be assigned.
        switch (Btn)
        {
            case UpgradeLevelType.Acc:
                AccMenu.SetActive(true);
                SpeedMenu.SetActive(false);
                HandMenu.SetActive(false);
                break;
            case UpgradeLevelType.Speed:
                AccMenu.SetActive(false);
                SpeedMenu.SetActive(true);
                HandMenu.SetActive(false);
                break;
            case UpgradeLevelType.Hand:
                AccMenu.SetActive(false);
                SpeedMenu.SetActive(false);
                HandMenu.SetActive(true);
                break;
        }
    }
}
