/*
 * Stand-in for the mobile ads plugin (an ad service): nothing goes over the network; a load
 * reports loaded, or fails with a network error when the phone has no connection; a show reports
 * opened then closed, as a viewer closing the ad at once.
 */
using System;
using UnityEngine;

public enum GoogleGender { GoogleGenderMale, GoogleGenderFemale }

public static class GoogleMobileAd
{
    public static event Action OnInterstitialLoaded;
    public static event Action OnInterstitialOpened;
    public static event Action OnInterstitialClosed;
    public static event Action<int> OnInterstitialFailedLoading;

    /// <summary>The error code a load fails with when there is no connection.</summary>
    public const int NetworkError = 2;

    /// <summary>How many interstitials were shown.</summary>
    public static int shown;

    public static void Init() { Debug.Log("ads: init"); }
    public static void SetGender(GoogleGender gender) { }
    public static void LoadInterstitialAd()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable) { if (OnInterstitialFailedLoading != null) OnInterstitialFailedLoading(NetworkError); }
        else if (OnInterstitialLoaded != null) OnInterstitialLoaded();
    }
    public static void ShowInterstitialAd()
    {
        shown++;
        Debug.Log("ads: interstitial shown");
        if (OnInterstitialOpened != null) OnInterstitialOpened();
        if (OnInterstitialClosed != null) OnInterstitialClosed();
    }

    /// <summary>Drops every handler, as a new start of the app would.</summary>
    public static void Reset() { OnInterstitialLoaded = OnInterstitialOpened = OnInterstitialClosed = null; OnInterstitialFailedLoading = null; shown = 0; }
}
