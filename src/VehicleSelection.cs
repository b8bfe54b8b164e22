/*
 * Runs the vehicle colour and navigation screen. Start resets the stored "Color" to 4 and shows
 * and reloads an interstitial ad. OnNextColor steps through five textures on the truck's renderer
 * and stores a matching number. The navigation handlers show an ad, play the button sound and load
 * another scene.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour {
	public GameObject btnSound;
	public GameObject ADmob;
	int colorNumber;

	public GameObject truck;

	public Texture RedT;
	public Texture yellowT;
	public Texture greenT;
	public Texture SkyBlue;
	public Texture Blue;

	/// <summary>
	/// Starts at 1, so the first click gives yellow even though Start stored 4.
	/// </summary>
	int timesClick=1;
	
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		// Overwrites any earlier choice each time this scene starts.
		PlayerPrefs.SetInt ("Color", 4);
		ADmob.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADmob.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnNext()
	{
		ADmob.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADmob.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		btnSound.GetComponent<AudioSource>().Play();
		Application.LoadLevel("LevelSelection");
	}

	public void OnBack()
	{
		btnSound.GetComponent<AudioSource>().Play();
		ADmob.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADmob.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		Application.LoadLevel("MainMenu");
	}

    public void OnNextColor()
    {
        btnSound.GetComponent<AudioSource>().Play();
        // Cycle: 1 to yellow (2), 2 to sky blue (3), 3 to blue (4), 4 to green (5), then 0 to red
        // (1). The stored number follows this order, not the order of the texture fields.
        if (timesClick == 0)
        {
			truck.GetComponent<Renderer>().material.mainTexture=RedT;
			PlayerPrefs.SetInt ("Color", 1);
			timesClick++;
		}
		else if (timesClick == 1){
			truck.GetComponent<Renderer>().material.mainTexture=yellowT;
			PlayerPrefs.SetInt ("Color", 2);
			timesClick++;
		}
          
        else if (timesClick == 2)
        {
            truck.GetComponent<Renderer>().material.mainTexture=SkyBlue;
			PlayerPrefs.SetInt ("Color", 3);
			timesClick++;
		}
        else if (timesClick == 3){
			truck.GetComponent<Renderer>().material.mainTexture=Blue;
			PlayerPrefs.SetInt ("Color", 4);
			timesClick++;
        }
        else if (timesClick == 4){
			truck.GetComponent<Renderer>().material.mainTexture=greenT;
			PlayerPrefs.SetInt ("Color", 5);
			timesClick=0;
        }
       
    }
}
