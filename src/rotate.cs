using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 10 degrees per axis per frame, so 60 fps gives 600 degrees per second.
		transform.Rotate (10, 10, 10);
	}
}
