/*
 * Holds ad identifier strings set in the inspector and exposes the most recently started instance
 * through the static instance field, which Start assigns before calling RequestInterstitial.
 */
using UnityEngine;

public class Mediation : MonoBehaviour
{
    public string admobAppId;
    public string admobBannerId;
    public string admobInterstitialId;
    int adCounter;

    /// <summary>
    /// Only Start assigns this, so it stays null until some Mediation has started, and a later
    /// instance replaces an earlier one.
    /// </summary>
    public static Mediation instance;

    public void Start()
    {
        instance = this;
     
        RequestInterstitial();
    }

    public void ShowAd()
    {
    }

    public void RequestBanner()
    { 
       
        
    }

    public void RequestInterstitial()
    {
       
    }

    public void ShowInterstitial()
    {
           
    }

    public void ShowBanner()
    { 
        
        
    }
    

    public void DestroyBanner()
    {
        
    }
    

    public void ShowUnity()
    {

    }

}
