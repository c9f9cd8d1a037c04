// Stand-in for the AdMob ad service (not its code): no ad is shown, each call prints its line.
// The host creates one object named GoogleMobileAdsManager, kept across scenes.
using UnityEngine;

public class GoogleMobileAdsManager : MonoBehaviour
{
	public void DisplyBanner() => Engine.Print("ad banner");
	public void HideBanner() => Engine.Print("ad hide");
	public void DisplayInterstitial() => Engine.Print("ad interstitial");
}
