/*
 * Shows a loading window, spawns every prefab in gameObjects in order while writing a percentage
 * into loadingText, then moves the window off to x = -1 and destroys its own GameObject. All of
 * this runs inside one Start call.
 */
using UnityEngine;

public class LevelLoaderScript : MonoBehaviour {
	public GameObject[] gameObjects;
	public GameObject loadingWindow;
	public GUIText loadingText;
	private float progress;
	// Use this for initialization
	void Start () {
		loadingWindow.transform.position = new Vector3(0.5f,0.5f,5.0f);
		for(int i=0;i<gameObjects.Length;i++){
			Instantiate(gameObjects[i]);
			// The percentage is taken before each prefab counts as done. With 4 prefabs it reads
			// 0, 25, 50 and 75, then is forced to 100.
			progress = ((float)i/gameObjects.Length)*100f;
			Debug.Log(""+Mathf.Round(progress));
			loadingText.text =Mathf.Round(progress)+"%";
		}
		progress = 100;
		Debug.Log(""+Mathf.Round(progress));
		loadingText.text =Mathf.Round(progress)+"%";
		loadingWindow.transform.position = new Vector3(-1f,0.5f,5.0f);
		Destroy(this.gameObject);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
