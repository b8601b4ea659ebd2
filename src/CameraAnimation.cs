using UnityEngine;

public class CameraAnimation : MonoBehaviour {

	private bool justOnce=false;

	public GameObject camera;

	private Animation anim;
	// Use this for initialization
	void Start () {

		anim = camera.GetComponent<Animation> ();
	
	}
	
	void OnTriggerEnter(Collider inc){
		// Only the player's collider starts the gameEnd animation on the camera.
		if(inc.tag=="Player" && !justOnce){
			anim.Play("gameEnd");
		}
	}
}
