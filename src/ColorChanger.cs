/*
 * Tints each material on this object's renderer whose name contains "body". The player's car gets
 * its saved colour or the default colour, and any other car gets a random one.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{

    public Color defautColor;
    public Color[] colors;
    public bool isPlayer;
	// Use this for initialization
	void Start ()
	{
        int car=PlayerPrefs.GetInt(GC.CurrentCar,0);
        if (isPlayer)
        {
            // A saved GC.ColorDefault of 0, which is also the value when unset, means the indexed
            // colour is used rather than defautColor.
            if (PlayerPrefs.GetInt(GC.ColorDefault + car, 0) == 0)
            {
                int index = PlayerPrefs.GetInt(GC.ColorIndex + car, 0);
                changeColor(gameObject.transform, colors[index]);
            }
            else
            {
                changeColor(gameObject.transform, defautColor);
            }
           
        }
        else
        {
                  // Integer Random.Range excludes the maximum, so it draws indexes 0 to 4; colors
                  // needs at least five entries.
                  int index = Random.Range(0, 5);
                changeColor(gameObject.transform, colors[index]);
        }
	}
    void changeColor(Transform obj,Color color){
		Material mat=null;
		Renderer rend = obj.GetComponent<Renderer>();
		for(int i=0;i<rend.materials.Length;i++){
			string materialName=rend.materials[i].name;
			Debug.Log(materialName);
			if(materialName.Contains("body")){
				mat=rend.materials[i];
				mat.color=color;
			}
		}
		
	}
	
}
