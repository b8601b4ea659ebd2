using UnityEngine;

public class CarTopViewImage : MonoBehaviour {

		public Transform car; 
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {

			gameObject.transform.position=car.position;
		
		}
	}
