/*
 * Keeps one Google Mobile Ads interstitial ready. Start requests it, and Show displays it only
 * when it is loaded and the ADS pref is not 2. Closing the ad destroys it and requests a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

public class ReklamInterstitial : MonoBehaviour
{


    InterstitialAd reklamObjesi;
    void Start()
    {

        ReqReklam();

    }

    void ReqReklam()
    {
        reklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        AdRequest istek = new AdRequest.Builder().Build();
        reklamObjesi.OnAdClosed += HandleAdClosed;
        reklamObjesi.LoadAd(istek);


    }
    public void Show()
    {
        print(PlayerPrefs.GetInt("ADS"));
        if (reklamObjesi.IsLoaded() && PlayerPrefs.GetInt("ADS") != 2)
        {

                reklamObjesi.Show();

        }
    }


    // Update is called once per frame
    void Update()
    {



    }
    IEnumerator ReklamiGoster()
    {
        while (!reklamObjesi.IsLoaded())
        {

            yield return null;
        }

        reklamObjesi.Show();



    }
    public void HandleAdClosed(object sender, EventArgs args)
    {

        // Each interstitial is shown once, so a closed ad is destroyed and replaced by a fresh
        // request.
        reklamObjesi.Destroy();
        ReqReklam();

    }

}
