// Stand-in for the interstitial ad wrapper (not an ad service): there is never an ad to show, so a
// requested ad never loads.
using UnityEngine;

public class AdMobInterstitialManager : Singleton<AdMobInterstitialManager>
{
	/// <summary>False: no interstitial is loaded.</summary>
	public bool ShowInterstitial { get { return false; } }

	/// <summary>Names who hears when a shown ad closes.</summary>
	public void show_Action(GameObject target, string method, bool flag)
	{
	}

	public void requestInterstitial()
	{
	}

	public void SetNextRequest()
	{
	}
}
