// Stand-in for the Google Mobile Ads SDK and its demo script: no ad network here, so an
// interstitial request is only logged.
using UnityEngine;

namespace GoogleMobileAds.Api { }

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial() { print("GoogleMobileAds: interstitial requested"); }
}
