/*
 * Sits on a car and repaints that car's own body. On enable, and whenever setColor is called, it
 * reapplies the saved palette index from the linked ColorManager's colors. When the per-car
 * color_default flag is set it uses defautColor instead.
 */
using UnityEngine;

public class DefaulColor : MonoBehaviour {
	public Color defautColor;
	public ColorManager colorManager;

	void OnEnable() {
		int currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);
		
		if(PlayerPrefs.GetInt(GC.ColorDefault+currentCar, 0) == 0){
			int index = PlayerPrefs.GetInt(GC.ColorIndex+currentCar, 0);
			changeColor(gameObject.transform, colorManager.colors[index]);
		}else{
			setDefaultColor();
		}
	}	
	
	public void setColor(){
		
		int currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);
		
		if(PlayerPrefs.GetInt(GC.ColorDefault+currentCar, 0) == 0){
		int index = PlayerPrefs.GetInt(GC.ColorIndex+currentCar, 0);
		changeColor(gameObject.transform, colorManager.colors[index]);
		}else{
			setDefaultColor();
		}
	}
	
	/// <summary>
	/// Also sets the flag to 1 so the plain color persists. ColorManager.setDefaultColor calls this
	/// method and then sets the same flag again itself.
	/// </summary>
	public void setDefaultColor(){
		 changeColor(gameObject.transform, defautColor);	
		int currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);
		PlayerPrefs.SetInt(GC.ColorDefault+currentCar, 1);
	}
	
	void changeColor(Transform obj, Color color) {
			Material objMaterial = null;
			Renderer objRenderer;
			objRenderer=obj.GetComponent<Renderer>();
			for(int i =0;i<objRenderer.materials.Length;i++ ){
				string name= objRenderer.materials[i].name;			
				if(name.Contains("body")){
					objMaterial = objRenderer.materials[i];
					objMaterial.color = color;
				}
			}		
	}
}
