/*
 * A paint-selection button that passes its Btn value to ColorManager: ColorA to ColorE send
 * indexes 0 to 4, and Default calls setDefaultColor instead. On touch start or mouse hover it
 * highlights and plays a click sound. The choice is applied when a touch is released over the
 * button or when the mouse button comes up.
 */
using UnityEngine;


public class ChangeColor : MonoBehaviour
{
    public enum CarSelect
    {
        ColorA,
        ColorB,
        ColorC,
        ColorD,
        ColorE,
        Default
    }
		public Texture2D normal_texture;
		public Texture2D selectr_texture;

		public ColorManager colorManger;
		public AudioClip btn_sound;
	   public CarSelect Btn;

	private GameObject previousObject;

	void play_btn_sound(){
		if(PlayerPrefs.GetInt(GC.Sound)==1){
			// Uses the AudioSource on this object; plays only when the GC.Sound setting is 1.
			audio.PlayOneShot(btn_sound);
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
							play_btn_sound();
						}
					}
					// Every ended touch restores the normal texture, but only a touch that ends
					// over the button applies the colour.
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
            play_btn_sound();
        }
    }

    void OnMouseExit()
    {
        // There is no isActive check here, so moving the mouse off the button always restores the
        // normal texture.
        if (!IsMobile())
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
        // Only Android is treated as mobile; on other platforms the mouse callbacks drive the
        // button.
        return (Application.platform == RuntimePlatform.Android);
    }
        void ActionUp()
        {
            switch (Btn)
            {
               // Slot indexes are fixed by case order, e.g. ColorC sends 2.
               case CarSelect.ColorA:
                   colorManger.setColor(0);
                   break;
               case CarSelect.ColorB:
                   colorManger.setColor(1);
                   break;
               case CarSelect.ColorC:
                   colorManger.setColor(2);
                   break;
               case CarSelect.ColorD:
                   colorManger.setColor(3);
                   break;
               case CarSelect.ColorE:
                   colorManger.setColor(4);
                   break;
               case CarSelect.Default:
                   colorManger.setDefaultColor();
                   break;
            }
		}
	}
