// Stand-in for the Google Mobile Ads plug-in (the GoogleMobileAds and GoogleMobileAds.Api
// namespaces) and its demo script component: prints what it would do and shows no ad.
using UnityEngine;

namespace GoogleMobileAds.Api
{
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void RequestInterstitial()
	{
		Debug.Log("AdMob: interstitial requested");
	}

	public void ShowInterstitial()
	{
		Debug.Log("AdMob: an interstitial would show here");
	}
}
