/*
 * Loads one interstitial ad when the scene starts. ExibeAnuncio shows that ad only if loading has
 * finished; otherwise the call does nothing and no new request is made.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Admob : MonoBehaviour
{
    private InterstitialAd interstitial;
    private string appIdInter = "ca-app-pub-0000000000000000/0000000000";

    private void Start()
    {
        RequestInterstitial();
    }

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(appIdInter);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ExibeAnuncio()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }


}
