// Stand-ins for the ad services: the engine's ad service (UnityEngine.Advertisements) and the
// Google ads plug-in (AndroidGoogleAdsExample). No ad is loaded or shown; each call is only logged.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId)
		{
			Debug.Log("Advertisement.Initialize " + gameId);
			initialized = true;
		}

		/// <summary>Ready once initialized.</summary>
		public static bool IsReady()
		{
			Debug.Log("Advertisement.IsReady");
			return initialized;
		}

		public static void Show() { Debug.Log("Advertisement.Show"); }
	}
}

public class AndroidGoogleAdsExample : MonoBehaviour
{
	public void LoadInterstitialAd() { Debug.Log("LoadInterstitialAd"); }
	public void ShowInterstitialAd() { Debug.Log("ShowInterstitialAd"); }
	public void CreateBannerUpperCneter() { Debug.Log("CreateBannerUpperCneter"); }
	public void B1Hide() { Debug.Log("B1Hide"); }
	public void B1Show() { Debug.Log("B1Show"); }
}
