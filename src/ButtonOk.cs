/*
 * A GUI texture button whose sell value picks its action: closing its window, pausing, resuming or
 * loading a level. Android touches and mouse events on other platforms both lead to ActionUp. The
 * texture switches to selectr_texture while pressed or hovered and back to normal_texture on
 * release or exit.
 */
using UnityEngine;

public class ButtonOk : MonoBehaviour
{

	public enum OKBtn{
		OK,
		Cancel,
		Main,
		Restart,
		Resume,
		Pause
	}
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_ok_sell;
	public AudioSource audioSourceA;
	public  GameObject  windowOwned;
    public OKBtn sell;
    public GameObject UiCameras;
    public GameObject loadingWindow;
    bool isActive = false;
	void play_btn_sound(AudioClip clip){
		// Plays only when the GC.Sound preference is 1; an unset key reads as 0, so no sound
		// plays.
		if(PlayerPrefs.GetInt(GC.Sound)==1){
			audioSourceA.PlayOneShot(clip);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0)
		{
			for (int i=0; i<Input.touchCount; i++)
			{
				
				//Get the touch
				Touch touch =Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began){
					if(guiTexture.HitTest(touch.position)){
						guiTexture.texture = selectr_texture;
					}
				}
				// The texture resets on every release, but the action fires only when the release
				// point still hits the button.
				if(touch.phase ==TouchPhase.Ended){
					if(guiTexture.HitTest(touch.position)){
						ActionUp();
					}
					guiTexture.texture =normal_texture;
				}
				
			}
		}
    }
    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;
        }
    }

    void OnMouseExit()
    {
        if (!IsMobile() && !isActive)
        {
            guiTexture.texture = normal_texture;
        }
    }
    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    private bool IsMobile()
    {
        // Only Android counts as mobile; there the mouse callbacks do nothing and the touch loop
        // in Update handles input.
        return (Application.platform == RuntimePlatform.Android);
    }
    void ActionUp()
    {
        switch (sell)
        {
            case OKBtn.OK:
                windowOwned.SetActive( false);
                break;
            case OKBtn.Cancel:
                windowOwned.SetActive(false);
                break;
            case OKBtn.Restart:
                UiCameras.SetActive(false);
                loadingWindow.SetActive(true);
                windowOwned.SetActive(false);
                // Loads the scene named after the current car, e.g. car index 2 loads "Game2";
                // timeScale is set back to 1 so a game paused at 0 does not stay frozen.
                Application.LoadLevel("Game" + PlayerPrefs.GetInt(GC.CurrentCar, 0));
                Time.timeScale = 1;
                break;
            case OKBtn.Main:
                windowOwned.SetActive(false);
                UiCameras.SetActive(false);
                loadingWindow.SetActive(true);
                Application.LoadLevel("Home");
                Time.timeScale = 1;
                break;
            case OKBtn.Resume:
                Time.timeScale=1;

                UiCameras.SetActive(true);

                    windowOwned.SetActive(false);
            break;
            case OKBtn.Pause:
                Time.timeScale = 0;
                UiCameras.SetActive(false);
                windowOwned.SetActive(true);
                break;

        }
    }
}
