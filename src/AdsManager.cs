using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdsManager : MonoBehaviour {
	
	public string 			AdbuddizID;

	public string 			BannerAndroidID;
	public string 			InterstitialAndroidID;

	public string 			BannerIosID;
	public string 			InterstitialIosID;

	private bool 			adsEnabled;
	public	bool			showInterstitialOnTimer;
	private BannerView 		bannerView;
	private InterstitialAd 	interstitial;
	
	public  bool 			showAds 				= true;
	public 	bool 			useAdBuddiz 			= true;
	public 	bool 			useAdMob 				= true;
	public 	bool 			showInterstitialOnLwasL = true;
	private bool 			adBuddizEnabled;
	private bool 			AdMobEnabled;
	private bool 			interstitialRequested;
	private bool 			interstitialShownInPause;

	public 	float 			interstitialTime;
	private float 			timer;
	
	public static AdsManager Instance {
		get;
		set;
	}
	
	public bool AdsEnabled{
		get{return adsEnabled;}
	}
	
	public void EnableAds (){

		EnableAdbuddiz();
		EnableAdMob();

		adsEnabled = true;
	}
	
	public void DisableAds (){
		
		DisableAdbuddiz();
		DisableAdMob();
		adsEnabled = false;
	}
	
	private void EnableAdbuddiz(){
		if(useAdBuddiz){
			adBuddizEnabled = true;
		}
	}
	
	private void DisableAdbuddiz(){
		adBuddizEnabled = false;
	}
	
	private void EnableAdMob(){
		if(useAdMob && !AdMobEnabled){
			this.RequestBanner();
			AdMobEnabled = true;
		}
	}
	
	private void DisableAdMob(){
		if(bannerView != null){
			bannerView.Destroy();
		}
		AdMobEnabled = false;
	}
	
	private void Awake () {
		if (Instance == null) {
			DontDestroyOnLoad (this.gameObject);
			Instance = this;	
			if(showAds){
				EnableAds();
			}
			
			if(Application.isEditor){
				DisableAds();
				this.enabled = false;
			}
			
		} else {
			Destroy (this);
		}
	}
	
	// Use this for initialization
	void Start () {
		AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);
		AdBuddizBinding.SetAndroidPublisherKey(AdbuddizID);
		AdBuddizBinding.CacheAds();
		if(useAdBuddiz){
			EnableAdbuddiz();
		}
		if(useAdMob && adsEnabled){
			EnableAdMob();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(adsEnabled){
			if(useAdMob && !interstitialRequested){
				this.RequestInterstitial();
				interstitialRequested = true;
			}

			if(showInterstitialOnTimer){
				if(timer > interstitialTime){
					timer = 0;
					ShowInterestial();
				}else{
					timer += Time.deltaTime;
				}
			}

			if(MApplication.instance.pause && !interstitialShownInPause) {
				interstitialShownInPause = true;
				ShowInterestial();
			}

			if(!MApplication.instance.pause){
				interstitialShownInPause = false;
			}
		}
	}
	
	void OnLevelWasLoaded(){
		if(showInterstitialOnLwasL){
			if((Application.loadedLevelName != "Game" && Application.loadedLevelName != "Menu" && Application.loadedLevelName != "Settings") ||
			   (Application.loadedLevelName == "Levels" || Application.loadedLevelName == "Settings")){
				ShowInterestial();
			}
		}
	}
	
	public void ShowInterestial(){
		if(adsEnabled){
			if(useAdMob && this.interstitial.IsLoaded()) {
				this.interstitial.Show();
				interstitialRequested = false;
			}else if (useAdBuddiz){
				AdBuddizBinding.ShowAd();
			}
		}
	}
	
	private void RequestBanner()
	{  
		
		#if UNITY_ANDROID
		string adUnitId = BannerAndroidID;
		#else
		string adUnitId = "unexpected_platform";
		#endif
		
		// Create a smart banner at the bottom of the screen.
		
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		this.bannerView.LoadAd(this.createAdRequest());
	}
	
	private void RequestInterstitial()
	{

		#if UNITY_ANDROID
		string adUnitId = InterstitialAndroidID;
		#else
		string adUnitId = "unexpected_platform";
		#endif
		
		// Initialize an InterstitialAd, destroying the one shown before.
		if(this.interstitial != null){
			this.interstitial.Destroy();
		}
		this.interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += this.HandleInterstitialOpened;
		this.interstitial.AdClosing += this.HandleInterstitialClosing;
		this.interstitial.AdClosed += this.HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;


		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());

	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")     
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // My test device.
				.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	
	void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded()) {
			this.interstitial.Show();
		} else {
			print ("Interstitial is not ready yet.");
		}
	}
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened (object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing (object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed (object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing (object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed (object sender, EventArgs args) {
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	} 
	
	
	void OnEnable() {
		AdBuddizManager.didFailToShowAd += DidFailToShowAd;
		AdBuddizManager.didCacheAd += DidCacheAd;
		AdBuddizManager.didShowAd += DidShowAd;
		AdBuddizManager.didClick += DidClick;
		AdBuddizManager.didHideAd += DidHideAd;
	}
	
	void OnDisable() {
		AdBuddizManager.didFailToShowAd -= DidFailToShowAd;
		AdBuddizManager.didCacheAd -= DidCacheAd;
		AdBuddizManager.didShowAd -= DidShowAd;
		AdBuddizManager.didClick -= DidClick;
		AdBuddizManager.didHideAd -= DidHideAd;
	}
	
	void DidFailToShowAd(string adBuddizError){
		AdBuddizBinding.LogNative("DidFailToShowAd: " + adBuddizError);
		Debug.Log("Unity: DidFailToShowAd: "+adBuddizError);
	}
	
	void DidCacheAd() {
		AdBuddizBinding.LogNative("DidCacheAd");
		Debug.Log("Unity: DidCacheAd");
	}
	
	void DidShowAd() {
		AdBuddizBinding.LogNative("DidShowAd");
		Debug.Log("Unity: DidShowAd");
	}
	void DidClick() {
		AdBuddizBinding.LogNative("DidClick");
		Debug.Log("Unity: DidClick");
	}
	void DidHideAd() {
		AdBuddizBinding.LogNative("DidHideAd");
		Debug.Log("Unity: DidHideAd");
	}


}
