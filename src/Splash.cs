/*
 * Waits three seconds after start, then loads the scene named MainMenu.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
		StartCoroutine (Goto_Main_Menu ());
	}

	IEnumerator Goto_Main_Menu () {
		yield return new WaitForSeconds (3);
		Application.LoadLevel ("MainMenu");
	
	}
}
