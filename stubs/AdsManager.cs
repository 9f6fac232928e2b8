// Stand-in for the ad service: no ad is shown, a request is only written out.
using UnityEngine;
using System.Collections;
public class AdsManager : MonoBehaviour {
    public static AdsManager AdManagerInstance;
    void Awake()
    {
        AdManagerInstance = this;
    }
    public void ShowInterstitial()
    {
        Debug.Log("AdsManager: interstitial ad requested");
    }
}
