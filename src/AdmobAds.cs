using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Loads banner and interstitial ads and keeps this object across scene loads, so ads persist
/// between levels.
/// </summary>
public class AdmobAds : MonoBehaviour {


	public BannerView bannerView;
	
	
	private static AdmobAds instance;
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;
	

	public string androidBanner;
	public string iOSBanner;
	
	
	public string androidInterstitial;
	public string iOSInterstitial;
	
	
	
	void Awake() {
		
		// Only the first copy is kept alive; a copy in a scene loaded again removes itself.
		if (instance != null) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		
	}

	void Start () {

		this.RequestBanner ();
 	 	this.RequestInterstitial();
		

	}
	
	public void RequestBanner()  {
		
#if UNITY_IOS
		string adUnitId= iOSBanner;
#else
		string adUnitId= androidBanner;
#endif
		


		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		
		
		
		// Handlers are added to the new banner object; each call creates a fresh banner with its
		// own subscriptions.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
		

		bannerView.LoadAd(createAdRequest());

		

	}


	public void RequestInterstitial(){
	
#if UNITY_IOS
		string adUnitId = iOSInterstitial;
#else
		string adUnitId = androidInterstitial;
#endif
		
		
		
		
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		
		
		
		
		interstitial.LoadAd(createAdRequest());
	
	

	
	}

	private AdRequest createAdRequest()
	
	{
		
		// Every request goes through this builder, so its targeting and test-device settings apply
		// to both ad types.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	public bool IsInterstitialAvailable ()
	{
		// Throws if called before RequestInterstitial has run in Start, since the field is still
		// null.
		return interstitial.IsLoaded();
	}

	public void ShowInterstitial()
	{


		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		else{
			print("Interstitial is not ready yet.");
		}
		// A new interstitial is requested after every show attempt, so one is loading for the next
		// call whether or not this one showed.
		RequestInterstitial();
	}
		


	public void ShowBanner() {
		
		bannerView.Show();
	}

	public void HideBanner() {
		
		bannerView.Hide();
	}


	public void HandleAdLoaded(object sender, EventArgs args)
	
	{
		
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	
	{
		
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	
	{
		
		print("HandleAdOpened event received");
	}
	
	/// <summary>
	/// Not subscribed to any event above, so it is never called.
	/// </summary>
	void HandleAdClosing(object sender, EventArgs args)
	
	{
		
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	
	{
		
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	
	{
		
		print("HandleAdLeftApplication event received");
	}

	
	//InterStitial Add
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	
	{
		
		print("HandleInterstitialLoaded event received.");
	}
	
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	
	{
		
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);

	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	
	{
		
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	
	{
		
		print("HandleInterstitialClosing event received");
	

	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	
	{
		
		print("HandleInterstitialClosed event received");
		
		
		
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	
	{
		
		print("HandleInterstitialLeftApplication event received");
	}
	

}
