/*
 * When this AI's health drops to 1 or below, spawns one Drink prefab from Resources above it.
 */
using UnityEngine;

public class Spawn_Health : MonoBehaviour {
	bool spawned = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!this.spawned && this.gameObject.GetComponent<Invector.v_AIController>().currentHealth <= 1)
		{
			var obj = Instantiate(Resources.Load<GameObject>("Drink"));
			obj.transform.position = this.gameObject.transform.position;
			obj.transform.position = new Vector3(this.transform.position.x, this.transform.position.y+1,this.transform.position.z);
			// The flag keeps this per-frame check from spawning more than once.
			this.spawned = true;
		}
	}
}
