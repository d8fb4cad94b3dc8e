/*
 * Spawns a copy of environment at its prefab's stored position and rotation.
 */
using UnityEngine;

public class EnviornmnetLoader : MonoBehaviour {


public GameObject environment;

	private void Awake () {
		
		Instantiate (environment, environment.transform.position, environment.transform.rotation);
	}
}
