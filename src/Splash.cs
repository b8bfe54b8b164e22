using UnityEngine;

/// <summary>
/// Starts the interstitial ad load, then leaves for the main menu.
/// </summary>
public class Splash : MonoBehaviour {

	
	public GameObject ADmob;

	// Use this for initialization
	void Start () {
		ADmob.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		// Loads MainMenu immediately in Start; the ad load runs with this object.
		Application.LoadLevel ("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
