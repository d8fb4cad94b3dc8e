/*
 * Runs the main menu. Start restores the sound toggle and master volume from the saved "SoundOn"
 * preference and sets the ad banner, and button handlers load the level-selection scene after a
 * delay, open store pages, quit, switch sound and open or close the ad-purchase dialogs. The sound
 * state lives in PlayerPrefs, where 0 means audible and 1 means muted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class main_menu_script : MonoBehaviour {
	public GameObject SoundON;
	public GameObject SoundOFF;
	public GameObject Loading;

    public GameObject Dialog_AdsPurchased;
    public GameObject Dialog_AdsNotPurchased;
    
    public GameObject Buy_Dialog;


    // Use this for initialization
    void Start () {
		// A missing key reads as 0, so a first launch starts with sound on.
		if (PlayerPrefs.GetInt ("SoundOn") == 0) {
			SoundON.SetActive (true);
			SoundOFF.SetActive (false);
			AudioListener.volume = 1;
		} else {
			SoundON.SetActive (false);
			SoundOFF.SetActive (true);
			AudioListener.volume = 0;
		}
        CheckForBanner();

    }
	
	// Update is called once per frame
	void Update () {
		
	}
		
	public void play()
	{
		Loading.SetActive (true);
		StartCoroutine (Play_Button ());
		print ("i am playin");
		// WaitForSeconds in Play_Button runs on scaled time, so a zero time scale would stall the
		// load.
		Time.timeScale = 1;
	}
	IEnumerator Play_Button()
	{
		
		// Keeps the loading panel on screen for three seconds before the scene load starts.
		yield return new WaitForSeconds(3f);
		yield return SceneManager.LoadSceneAsync ("LevelSelection");

	}
	public void RateUS()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.harborapps.caribean.pirates.prison.survival");	

	}
	public void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Harbor+Apps&hl=en");
	}
	public void Exit()
	{
		Application.Quit();
	}
	
	public void SoundOFfBtn()
		{
		SoundOFF.SetActive (false);
		SoundON.SetActive (true);
			AudioListener.volume = 1;
		
		// Stores 0, which Start reads as sound on.
		PlayerPrefs.SetInt ("SoundOn" ,0);
		}

		public void SoundOn()
		{
		SoundOFF.SetActive (true);
		SoundON.SetActive (false);
			AudioListener.volume = 0;
		
		// Stores 1, which Start reads as muted.
		PlayerPrefs.SetInt ("SoundOn" ,1);
		}

    //-------------IAP------------

    public void CheckForBanner()
    {
        if (!PlayerPrefsX.GetBool("removeAds"))
        {
            GameObject.Find("Btn_RemoveAds").SetActive(false);
            GameObject.FindWithTag("Admob").GetComponent<AdmobAds>().bannerView.Hide();

        }
        else
        {
            GameObject.FindWithTag("Admob").GetComponent<AdmobAds>().bannerView.Show();

            }

    }

    public void AdsPurchased()
    {
        Dialog_AdsPurchased.SetActive(true);
    }
    public void AdsNotPurchased()
    {
        Dialog_AdsNotPurchased.SetActive(true);
    }
    /// <summary>
    /// Hides all three dialogs, so any close button can call it.
    /// </summary>
    public void Close_Dialogs()
    {
        Dialog_AdsPurchased.SetActive(false);
        Dialog_AdsNotPurchased.SetActive(false);
        Buy_Dialog.SetActive(false);
    }
    public void Removeads()
    {
        IAPManager.instance.BuyNoAd();
        // Closes the buy dialog as soon as the purchase is started, without waiting for its
        // result.
        Buy_Dialog.SetActive(false);
    }
    public void Show_Dialog()
    {
        Buy_Dialog.SetActive(true);
    }
}
