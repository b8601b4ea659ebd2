/*
 * Paints the current car's body and keeps each choice per car, under a base key with the car index
 * appended ("color_index" and car 2 give "color_index2"). A color_default flag of 0 picks an entry
 * from colors. Any other value has the car's DefaulColor component restore its own color.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour {
	public Transform[] _gameObject;
	public Color[] colors;	

	void OnEnable() {
		int currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);		
		if(PlayerPrefs.GetInt(GC.ColorDefault+currentCar, 0) == 0){
			int index = PlayerPrefs.GetInt(GC.ColorIndex+currentCar, 0);
			changeColor(_gameObject[currentCar], colors[index]);
		}else{
			setDefaultColor();
		}	
	}
	

	public void setColor(int index){
		int currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);
		PlayerPrefs.SetInt(GC.ColorIndex+currentCar, index);
		changeColor(_gameObject[currentCar], colors[index]);
		// Clearing the flag makes OnEnable, both here and in DefaulColor, reapply this index next
		// time.
		PlayerPrefs.SetInt(GC.ColorDefault+currentCar, 0);
	}

	public void setDefaultColor(){
		int currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);
		_gameObject[currentCar].GetComponent<DefaulColor>().setDefaultColor();	
		PlayerPrefs.SetInt(GC.ColorDefault+currentCar, 1);
	}

	/// <summary>
	/// Tints every material on the car's renderer whose name contains "body" and leaves the other
	/// materials as they are.
	/// </summary>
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
