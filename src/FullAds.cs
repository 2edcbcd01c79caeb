/*
 * Loads an interstitial ad at Start and shows it on request, both only when AdsFree is not 1.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class FullAds : MonoBehaviour {

    private InterstitialAd interstitial;
    void Start()
    {
        if (PlayerPrefs.GetInt("AdsFree") != 1)
        {
            interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
    }
    public void ShowAds()
    {
        // The repeated AdsFree check keeps ShowAds away from interstitial, which is never created
        // if ads were off at Start. An ad that has not loaded is simply not shown.
        if (PlayerPrefs.GetInt("AdsFree") != 1)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
    }
}
