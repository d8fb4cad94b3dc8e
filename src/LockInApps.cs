/*
 * On the first run, when isFirstTime is unset, marks it and sets removeAds true.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization


	void Start () {
	
		if (!PlayerPrefsX.GetBool ("isFirstTime", false)) {
			PlayerPrefsX.SetBool("isFirstTime",true);
			PlayerPrefsX.SetBool("removeAds",true);

		}

    

	}


}
