/*
 * Loads a Google Mobile Ads interstitial when callAdsOnNext is set and shows it when the component
 * is disabled. It also shows a bottom banner, but only in the scene named "Football_Match 2", and
 * destroys that banner with the component. Start stores the Android activity, which showToast
 * later passes to a Java toast helper.
 */
using GoogleMobileAds.Api;
using UnityEngine;

    public class CallAds : MonoBehaviour
    {

	public bool callAdsOnNext;
	private AndroidJavaObject toastExample;
	private AndroidJavaObject activityContext;
	
	private InterstitialAd interstitial;
	BannerView bannerView;
    void Start()
    {
		  if ( toastExample == null ){
              using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
                activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
    }
		if(callAdsOnNext){
		string 	adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		  	 	 interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
		}
		if(Application.loadedLevelName=="Football_Match 2"){
		
		string   adUnitId = "ca-app-pub-YYYYYYYYYYYYYYYY/YYYYYYYYYY";
        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
		}
    }
	public void hideBannerView(){
		if(bannerView!=null){
		bannerView.Hide();
		}
	}
	
	void OnDestroy(){
		if(bannerView!=null){
		bannerView.Destroy();
		}
	}
	
	void Update(){
		
	}
	
	public void showWall(){
		  // When the interstitial has not finished loading, a toast message is shown instead of
		  // the ad.
		  if(interstitial.IsLoaded()) {
			interstitial.Show();
		}else{
			showToast("No internet or slow internet connection.");
		
		}
	}
	
	void OnDisable(){
		 // Disabling the object, which also happens when it is destroyed, triggers the
		 // interstitial everywhere except the banner scene.
		 if(callAdsOnNext && Application.loadedLevelName!="Football_Match 2"){
			showWall();
        }
	}
	
	public void showToast(string str){
	using(AndroidJavaClass jc = new AndroidJavaClass("com.zalretro.futsalfootball.mytoast"))
		{
			if(jc!=null)
			{
				toastExample = jc.CallStatic<AndroidJavaObject>("instance");
				toastExample.Call("setContext", activityContext);
			
				// The toast call is wrapped in a runnable and posted with runOnUiThread, so the
				// Java side runs it on Android's UI thread.
				AndroidJavaRunnable bb=delegate() {
             			 toastExample.Call("showToast", str);
             			 };
            	
           		 activityContext.Call("runOnUiThread", bb);
			}
		}
	}
  
}
