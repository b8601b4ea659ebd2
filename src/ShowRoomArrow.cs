/*
 * An arrow or buy button for the showroom. A tap or click calls ShowRoomManager.NextCar, BackCar
 * or buyCar, depending on Btn. On Android, Update handles touches: a touch that begins on the
 * texture highlights it with a click sound, and a touch released over it fires the action.
 * Elsewhere the mouse handlers do this, and IsMobile keeps them from running on Android.
 */
using UnityEngine;

public class ShowRoomArrow : MonoBehaviour
{
	public enum CarSelect{
		Next,
		Back,
		Buy
	};
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public ShowRoomManager showRoom;
	
	public AudioClip btn_sound;
	
	public CarSelect Btn;
	private GameObject previousObject;

	void play_btn_sound(){
		if(PlayerPrefs.GetInt(GC.Sound)== 1){
			audio.PlayOneShot(btn_sound);
		}
	}
	
	void Update() {
		if(Input.touchCount >0) {
			for(int i=0;i<Input.touchCount;i++) {
				Touch touch=Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
				
				// The normal texture is restored on any ended touch. ActionUp fires only if the
				// finger is still over the button.
				if(touch.phase == TouchPhase.Ended) {
					if(guiTexture.HitTest(touch.position)) {
						ActionUp();
					}
					guiTexture.texture = normal_texture;
				}
			}
		}
		
	}
	void OnMouseEnter() {
		if(!IsMobile()) {
			guiTexture.texture = selectr_texture;
			play_btn_sound();
		}
	}
	
	void OnMouseExit() {
		
		if(!IsMobile()) {
			guiTexture.texture = normal_texture;
		}
	}
	
	void OnMouseUp() {
		
		if(!IsMobile()) {
			ActionUp();
		}
		
	}
	bool IsMobile() {
		return (Application.platform == RuntimePlatform.Android);
	}
	void ActionUp() {
		switch (Btn) {
			case CarSelect.Next:
				showRoom.NextCar();
				break;
			case CarSelect.Back:
				showRoom.BackCar();
				break;
			// Buy has an effect only when buyCar finds enough saved dollars.
			case CarSelect.Buy:
				showRoom.buyCar();
				break;
			default:
				break;
		}
	}
	
}
