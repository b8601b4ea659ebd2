/*
 * Drives one in-race on-screen button, whose role (gear shift, launch or nitro) is set by
 * guiButtons, and passes its presses to the GareShiftLightsController. On Android and iPhone,
 * Update polls touches: one that begins on the button runs ActionDown and highlights it, and one
 * that ends on it runs ActionUp. On other platforms the mouse callbacks run ActionUp on release.
 * Shift and launch therefore act on press with touch and on release with the mouse, while nitro
 * acts on release either way.
 */
using UnityEngine;

public class GameGUIButtons : MonoBehaviour {
	public enum GUIButtons { Shift,  Launch, Nitrus };
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip shift_sound;
	public AudioClip nitrus_sound;
	public AudioClip launch_sound;
	public GareShiftLightsController gearShiftController;
	public AudioSource audioSourceA;
	public bool isReady;
	
	private bool isNitrusUsed;
	public GUIButtons guiButtons;
	
	private bool isActive;
	void Start () {
	
	}
	
	/// <summary>
	/// Plays only when the saved sound setting is exactly 1. GetInt returns 0 for an unsaved key,
	/// so sound stays off until that setting is stored.
	/// </summary>
	void play_btn_sound (AudioClip clip){
		if(PlayerPrefs.GetInt(GC.Sound)==1){
		  audioSourceA.PlayOneShot (clip);
		}
	}
	
	void Update () {
		
		//INPUT.TOUCH (IPHONE & ANDROID)
	if(Input.touchCount>0){
		for(int i=0;i<Input.touchCount;i++){
			Touch t = Input.GetTouch(i);
			if (t.phase==TouchPhase.Began){
				if (this.guiTexture.HitTest(t.position)) {
					ActionDown();
					guiTexture.texture = selectr_texture;
				}
			}if (t.phase==TouchPhase.Ended){
			  if (this.guiTexture.HitTest(t.position)) {
				ActionUp();
			  }
				// Any ending touch resets the texture, except on the nitro button, whose texture
				// ActionUp and chanrgeTextue manage.
				if(guiButtons != GUIButtons.Nitrus)
					guiTexture.texture  = normal_texture;
				
			}
		}
	}
	}
	
	void ActionDown(){
		
		switch(guiButtons){
		case GUIButtons.Shift:
			if(gearShiftController.isGameRunning()){
				play_btn_sound(shift_sound);
				gearShiftController.shifGear();
			}
			break;
		case GUIButtons.Launch:
			if(isReady){
				play_btn_sound(launch_sound);
				gearShiftController.launch();
				// Hiding the launch button also stops its Update, so it cannot launch again.
				this.gameObject.SetActive(false);
			}
			break;
		default:
			
			break;
		}
	}
	
	void OnMouseEnter(){
		if(!IsMobile()){
		guiTexture.texture = selectr_texture;
		}
	}
	
	void OnMouseExit(){
		if(!IsMobile() && !isActive && !isNitrusUsed){
		guiTexture.texture = normal_texture;
		}
	}
	
	void OnMouseUp(){
		if(!IsMobile()){
			ActionUp();
		}
	}
	
    bool IsMobile() {
        return (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer);
    }
	
	void ActionUp(){
		switch(guiButtons){
		case GUIButtons.Shift:
		   if(!IsMobile() && gearShiftController.isGameRunning()){
				play_btn_sound(shift_sound);
				gearShiftController.shifGear();
			}
			break;
		case GUIButtons.Launch:
			if(!IsMobile() && isReady){
				play_btn_sound(launch_sound);
				gearShiftController.launch();
				this.gameObject.SetActive(false);
			}
			break;
		case GUIButtons.Nitrus:
			
			// Nitro fires once. The button shrinks towards a small scale over 5 seconds, and after
			// 5 seconds its texture switches to the selected one, which later presses keep.
			if(!isNitrusUsed){
				isNitrusUsed = true;
				play_btn_sound(nitrus_sound);
				gearShiftController.nitro();	
			    guiTexture.texture = normal_texture;
				scaleTo(this.gameObject, new Vector3(0.04f, 0.14f, 1f));
				Invoke("chanrgeTextue", 5f);
				
			}else{
				guiTexture.texture = selectr_texture;
			}
			break;
		}
	}
	
	//set nitrus texture
	void chanrgeTextue(){
	   guiTexture.texture = selectr_texture;
	}
	
	void scaleTo(GameObject obj, Vector3 scaleTo) {		
		iTween.ScaleTo(obj.gameObject, iTween.Hash("scale", scaleTo, "time", 5.0f, "easetype", iTween.EaseType.easeOutSine, "delay", 0.0f));
	}
}
