// Stand-in for the ad service: prints which ad it shows. A rewarded video counts as watched and calls
// its callback; an inner (interstitial) ad is only reported.
using System;
using UnityEngine;

public static class MyAdvertisementManager
{
    public static bool isFirstInGame = true;
    public static void OnShowInnerAds(int id) => Debug.Log("[ad] inner ad " + id);
    public static void OnShowVideoAds() => Debug.Log("[ad] video ad");
}

public class MyGameManagerController
{
    static MyGameManagerController instance;
    public static MyGameManagerController GetInstance() => instance ??= new MyGameManagerController();

    public void ShowVideoAd(Action onWatched)
    {
        Debug.Log("[ad] rewarded video watched");
        onWatched();
    }
}
