using UnityEngine;

public class MeterScript : MonoBehaviour {
	public Texture meterPin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {
		GUIUtility.RotateAroundPivot(10f, new Vector2(240f, 160f));
		GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), meterPin, ScaleMode.ScaleToFit, true, 0f);
	}
}
