/*
 * A tap-driven GUITexture button that closes the info panel. Each frame every touch is checked. A
 * touch that begins on the texture highlights it. A touch that ends anywhere restores the normal
 * texture, and if it ended over the button, ActionUp deactivates infoGui. The OK and Cancel
 * settings behave the same way.
 */
using UnityEngine;

public class InAppInfo : MonoBehaviour
{
	public enum InAppInfoBtn{
		OK,
		Cancel
	};
	public Texture2D normal_texture;
	public Texture2D selectr_texture;

	public AudioClip btn_ok_sell;
	public AudioClip btn_ok_cancel;
	public AudioSource audioSourceA;
	
	public GUIText priceOfCarText;
	public GUIText infoText;

	public GameObject infoGui;
	
	public InAppInfoBtn sell;
	
	private bool isActive;

	void OnEnable() {
		infoText.text = string.Empty;

	}

	/// <summary>
	/// Plays the clip only when the GC.Sound preference is exactly 1. A missing key reads as 0, so
	/// nothing plays until the preference has been written.
	/// </summary>
	void play_btn_sound(AudioClip clip){
		if(PlayerPrefs.GetInt(GC.Sound)== 1){
			audioSourceA.PlayOneShot(clip);
		}
	}

	void Update() {
		if(Input.touchCount >0) {
			for(int i=0;i<Input.touchCount;i++) {
				Touch touch=Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
					guiTexture.texture = selectr_texture;
				}
				
				// The texture is reset on every ended touch, even one outside the button, so a
				// finger slid off the button does not leave it highlighted.
				if(touch.phase == TouchPhase.Ended) {
					if(guiTexture.HitTest(touch.position)) {
						ActionUp();
					}
					guiTexture.texture = normal_texture;
				}
			}
		}
		
	}
	
	bool IsMobile() {
		return (Application.platform == RuntimePlatform.Android);
	}

	void ActionUp() {
		switch (sell) {
		
		case InAppInfoBtn.OK:
				infoGui.SetActive(false);
				break;
		case InAppInfoBtn.Cancel:
				infoGui.SetActive(false);
				break;
		default:
				break;
		}
	}
}
