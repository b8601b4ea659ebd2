/*
 * Turns one stage button on or off and, when pressed, records that stage as the chosen one. Start
 * compares the saved unlock progress with the stage this button stands for and switches it to the
 * normal texture once it is unlocked. A touch that ends over the button, or a mouse release, calls
 * ActionUp. On an unlocked button, ActionUp saves the selection and fills the stage and reward
 * labels. Several instances can share the same labels, each set to a different `stage` value.
 */
using UnityEngine;

public class StageSelector : MonoBehaviour {

    /// <summary>
    /// ActionUp maps S1 to S6 onto stage numbers 1 to 6 and reward indexes 0 to 5.
    /// </summary>
    public enum StageGui
    {
		S1,
		S2,
		S3,
		S4,
		S5,
		S6
    }

    public Texture2D disable_texture;
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public GUIText stageText;
    public GUIText rewardText;
    public AudioClip btn_sound;
    public AudioSource audioSource;
    /// <summary>
    /// Taken from stageInfo in Start and indexed by stage number minus one.
    /// </summary>
    private int[] rewardList;

    public StageInfo stageInfo;
	public StageGui stage;
    private int stageNum;
    private int carNum;
    /// <summary>
    /// True only when the saved progress reaches this button's stage. It gates ActionUp and picks
    /// the texture that OnMouseExit restores.
    /// </summary>
    private bool isActive;

    // Use this for initialization
    void Start ()
    {
        rewardList = stageInfo.rewardList;
        // The default of 0 means that with no saved progress no button unlocks, not even S1.
        stageNum = PlayerPrefs.GetInt(GC.CurrentStage, 0);

        // Only the block whose enum value matches `stage` can run. For example, with saved
        // progress 3, the S2 button passes 3 >= 2 and unlocks, while S4 keeps its scene texture
        // and stays inactive.
        if (stageNum >= 1 && stage == StageGui.S1)
        {
            guiTexture.texture = normal_texture;
            isActive = true;
        }
        if (stageNum >= 2 && stage == StageGui.S2)
        {
            guiTexture.texture = normal_texture;
            isActive = true;
        }
        if (stageNum >= 3 && stage == StageGui.S3)
        {
            guiTexture.texture = normal_texture;
            isActive = true;
        }
        if (stageNum >= 4 && stage == StageGui.S4)
        {
            guiTexture.texture = normal_texture;
            isActive = true;
        }
        if (stageNum >= 5 && stage == StageGui.S5)
        {
            guiTexture.texture = normal_texture;
            isActive = true;
        }
        if (stageNum >= 6 && stage == StageGui.S6)
        {
            guiTexture.texture = normal_texture;
            isActive = true;
        }
    }

    /// <summary>
    /// Plays only when the stored sound value is exactly 1. PlayerPrefs.GetInt returns 0 for a
    /// missing key, so the button is silent until that value is set.
    /// </summary>
    void play_btn_sound(AudioClip clip)
    {
		if(PlayerPrefs.GetInt(GC.Sound) == 1)
			audioSource.PlayOneShot(clip);
    }

    // Update is called once per frame
    void Update ()
    {
        // This runs on every platform and checks each touch on its own. A touch that begins over
        // the button gives the click sound, even on a locked stage. A touch that ends over it
        // calls ActionUp, wherever that touch began.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        play_btn_sound(btn_sound);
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

    /// <summary>
    /// Hover highlight for the mouse path. It is skipped on Android, where only touches are
    /// handled.
    /// </summary>
    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;
        }
    }

    /// <summary>
    /// Restores the texture that matches the lock state set in Start.
    /// </summary>
    void OnMouseExit()
    {
        if (!IsMobile())
        {
            if (!isActive)
            {
                guiTexture.texture = disable_texture;
            }
            else
            {
                guiTexture.texture = normal_texture;
            }
        }
    }

    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    /// <summary>
    /// Only Android counts as mobile, so every other platform gets both the mouse callbacks and the
    /// touch loop.
    /// </summary>
    bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    private void ActionUp()
    {
        // A release on a locked stage changes nothing.
        if (isActive)
        {
            switch (stage)
            {
                case StageGui.S1:
                    // Stores the stage's number apart from the unlocked count: S1 writes 1 and S6 writes 6.
                    PlayerPrefs.SetInt(GC.SelectedStage, 1);
                    stageText.text = "Stage 1";
                    // The reward index is the stage number minus one, so rewardList needs at least
                    // six entries for S6 to work. Adding string.Empty turns the int into label
                    // text.
                    rewardText.text = rewardList[0] + string.Empty;
                    break;
                case StageGui.S2:
                    PlayerPrefs.SetInt(GC.SelectedStage, 2);
                    stageText.text = "Stage 2";
                    rewardText.text = rewardList[1] + string.Empty;
                    break;
                case StageGui.S3:
                    PlayerPrefs.SetInt(GC.SelectedStage, 3);
                    stageText.text = "Stage 3";
                    rewardText.text = rewardList[2] + string.Empty;
                    break;
                case StageGui.S4:
                    PlayerPrefs.SetInt(GC.SelectedStage, 4);
                    stageText.text = "Stage 4";
                    rewardText.text = rewardList[3] + string.Empty;
                    break;
                case StageGui.S5:
                    PlayerPrefs.SetInt(GC.SelectedStage, 5);
                    stageText.text = "Stage 5";
                    rewardText.text = rewardList[4] + string.Empty;
                    break;
                case StageGui.S6:
                    PlayerPrefs.SetInt(GC.SelectedStage, 6);
                    stageText.text = "Stage 6";
                    rewardText.text = rewardList[5] + string.Empty;
                    break;
            }
        }
    }
}
