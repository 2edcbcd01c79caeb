/*
 * Shows a top banner ad that persists across scenes unless the AdsFree preference is 1. Awake
 * creates and loads the banner only in the first instance, and Update tears it down once if
 * AdsFree becomes 1 during play.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class BannerShow : MonoBehaviour {


    public static BannerShow i;
    public BannerView bannerView;
    string BannerID;
    bool loadOnce;
	void Awake () 
    {
        if (PlayerPrefs.GetInt("AdsFree") != 1)
        {
            if (i == null)
            {
                i = this;                

                bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Top);
                AdRequest request = new AdRequest.Builder().Build();
                bannerView.LoadAd(request);
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(transform.gameObject);
           }
        }
        
        else
        {
            // With ads disabled the object removes itself, so i stays null and no banner is
            // created.
            Destroy(this.gameObject);
        }
	}	
    void  Update()
    {
        if(PlayerPrefs.GetInt("AdsFree") == 1 && !loadOnce)
        {
            bannerView.Hide();
            bannerView.Destroy();
            loadOnce = true;
        }
    }
}
