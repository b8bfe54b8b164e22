/*
 * Runs the main menu: it starts the ads service, toggles sound through the SoundValue preference,
 * opens external store pages, and swaps between the main panel and an exit panel that can quit the
 * app.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UIMainMenuController : MonoBehaviour {


    public GameObject MainPanel;
    public GameObject btnSound;
    public GameObject ADmob;
    public GameObject SoundCross;
    public GameObject exitPanel;

    /// <summary>
    /// Static, so it keeps its value across scene loads, but Update rewrites it from SoundValue
    /// every frame.
    /// </summary>
    static bool isSound = true;

    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

    }
    // Update is called once per frame
    void Update()
    {

        // The back key does the same as onExit, except that it plays no click sound.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitPanel.gameObject.SetActive(true);
            MainPanel.gameObject.SetActive(false);

            if (Advertisement.IsReady())
            {

                Advertisement.Show();
            }
        }

        // SoundValue 1 hides the cross and sets isSound false, so the next OnSound stores 0. A
        // value of 0 does the reverse, and any other value changes nothing.
        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            isSound = false;
            SoundCross.gameObject.SetActive(false);
            btnSound.gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            isSound = true;
            SoundCross.gameObject.SetActive(true);
            btnSound.gameObject.SetActive(false);
        }


    }

    public void OnSound()
    {
        btnSound.GetComponent<AudioSource>().Play();
        // Flips the stored value and the cross at once. btnSound follows on the next Update.
        if (isSound == true)
        {
            isSound = false;
            PlayerPrefs.SetInt("SoundValue", 1);
            SoundCross.gameObject.SetActive(false);
            Debug.Log("ONN");
        }
        else if (isSound == false)
        {
            isSound = true;
            PlayerPrefs.SetInt("SoundValue", 0);
            SoundCross.gameObject.SetActive(true);
            Debug.Log("Off");
        }
    }

    public void OnPlay()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADmob.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADmob.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();

        Application.LoadLevel("VehicleSelection");
    }

    public void RateUs()
    {
        btnSound.GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.touristbussimulator2016.freegame");
    }


    public void OnExitYes()
    {

        btnSound.GetComponent<AudioSource>().Play();
        Application.Quit();

    }

    public void OnExitNo()
    {
        btnSound.GetComponent<AudioSource>().Play();
        exitPanel.gameObject.SetActive(false);
        // Undoes onExit by showing the main panel again.
        MainPanel.SetActive(true);

    }
    public void onExit()
    {
        btnSound.GetComponent<AudioSource>().Play();
        exitPanel.gameObject.SetActive(true);
        MainPanel.gameObject.SetActive(false);

        // An ad is shown only when the ads service reports one ready; otherwise the exit panel
        // appears alone.
        if (Advertisement.IsReady())
        {

            Advertisement.Show();
        }

    }

    public void OnMore()
    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
