/*
 * Once this AI's health reaches 1 or less, loads the Key prefab from Resources and spawns it.
 */
using UnityEngine;

public class Spawn_Key : MonoBehaviour {

	bool spawned = false ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!this.spawned && this.gameObject.GetComponent<Invector.v_AIController> ().currentHealth <= 1) {
			var obj = Instantiate(Resources.Load<GameObject>("Key")) ;
			obj.transform.position = this.gameObject.transform.position ;
			// Places it one unit above this object, so (2, 0, 5) becomes (2, 1, 5).
			obj.transform.position = new Vector3(this.transform.position.x, this.transform.position.y+1,this.transform.position.z);
			this.spawned = true ;
		}
	}
}
