/*
 * Runs the level selection screen: it keeps a saved count of unlocked levels in PlayerPrefs, hides
 * a lock overlay for each unlocked level, and loads the chosen level's scene. Start makes sure the
 * count is at least 1. Update then reads it every frame and deactivates lock2 up to the matching
 * lock. Each level handler plays the click sound and calls the ad component. It loads its scene
 * only while that level's lock object is inactive, so the locks on screen also decide which levels
 * can start. The chosen level is saved under levelNumber, and the loading panel is shown.
 */
using UnityEngine;

public class UILevelSelection : MonoBehaviour {

    /// <summary>
    /// Its AudioSource is the click sound every handler plays; Update also shows or hides it based
    /// on SoundValue.
    /// </summary>
    public GameObject btnSound;
    /// <summary>
    /// Holds the AndroidGoogleAdsExample component that Start and every handler call, always Show
    /// first and then Load.
    /// </summary>
    public GameObject ADMOB;
    public GameObject loading;

    /// <summary>
    /// A copy of the saved count, read once in Start; later checks read PlayerPrefs directly.
    /// </summary>
    int unLockedLevels; // for levels purochase
    int levelNo = 0;  // for which level was selected

     /// <summary>
     /// Lock overlays for levels 2 to 10. Level 1 has none.
     /// </summary>
     public GameObject lock2;                            //level lock
   public GameObject lock3;
public GameObject lock4;
   public GameObject lock5;
public GameObject lock6;
   public GameObject lock7;
   public GameObject lock8;
   public GameObject lock9;
   public GameObject lock10;

    // Use this for initialization
    void Start () {
        // Restores normal game speed, since a value left from an earlier scene would otherwise
        // carry over.
        Time.timeScale = 1;
        // GetInt returns 0 when the key has never been saved, so a first run stores 1, which
        // unlocks only level 1.
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");

        if (unLockedLevels == 0)
        {
            PlayerPrefs.SetInt("unlockedLevels", 1);
        }

        // Hidden here and shown again by a level handler once a load starts.
        loading.gameObject.SetActive(false);
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
    }
	
	// Update is called once per frame
	void Update () {

        // This runs every frame from PlayerPrefs, so a count saved elsewhere shows at once. A
        // count of N hides lock2 through lockN. A count of 1, 0 or a negative value hides none,
        // and any count of 10 or more hides all nine. Locks are only ever deactivated here, never
        // reactivated.
        if (PlayerPrefs.GetInt("unlockedLevels") == 1)
        {
            //For level One
        }

        else if (PlayerPrefs.GetInt("unlockedLevels") == 2)
        {
           lock2.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 3)
        {
              lock2.gameObject.SetActive(false);
              lock3.gameObject.SetActive(false);
        }
            else if (PlayerPrefs.GetInt("unlockedLevels") == 4)
            {
                  // Example: a count of 4 hides lock2, lock3 and lock4, leaving levels 5 to 10
                  // locked.
                  lock2.gameObject.SetActive(false);
             lock3.gameObject.SetActive(false);
             lock4.gameObject.SetActive(false);
            }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 5)
        {
                  lock2.gameObject.SetActive(false);
             lock3.gameObject.SetActive(false);
             lock4.gameObject.SetActive(false);
              lock5.gameObject.SetActive(false);
             
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 6)
        {
                  lock2.gameObject.SetActive(false);
             lock3.gameObject.SetActive(false);
             lock4.gameObject.SetActive(false);
              lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 7)
        {
                  lock2.gameObject.SetActive(false);
             lock3.gameObject.SetActive(false);
             lock4.gameObject.SetActive(false);
              lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 8)
        {
                  lock2.gameObject.SetActive(false);
             lock3.gameObject.SetActive(false);
             lock4.gameObject.SetActive(false);
              lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
            lock8.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") == 9)
        {
                  lock2.gameObject.SetActive(false);
             lock3.gameObject.SetActive(false);
             lock4.gameObject.SetActive(false);
              lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
            lock8.gameObject.SetActive(false);
           lock9.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("unlockedLevels") >= 10)
        {
                  lock2.gameObject.SetActive(false);
             lock3.gameObject.SetActive(false);
             lock4.gameObject.SetActive(false);
              lock5.gameObject.SetActive(false);
            lock6.gameObject.SetActive(false);
            lock7.gameObject.SetActive(false);
            lock8.gameObject.SetActive(false);
           lock9.gameObject.SetActive(false);
            lock10.gameObject.SetActive(false);

        }

            // The sound button is hidden for 0 and shown for 1; any other value leaves it as it
            // is.
            if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            btnSound.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            btnSound.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// The ad calls run before the scene load, as in every handler here.
    /// </summary>
    public void OnBackClick()
   {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
          Application.LoadLevel("VehicleSelection");
   }

    public void OnMenuClick()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        Application.LoadLevel("MainMenu");
    }
    public void OnOne()
    {

        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        Application.LoadLevel("Level1");
        // Level 1 has no lock check, so this button always loads.
        PlayerPrefs.SetInt("levelNumber", 1);
        loading.gameObject.SetActive(true);


    }

    /// <summary>
    /// The click sound and ad calls run even when the level is locked; only the load depends on
    /// lock2 being inactive.
    /// </summary>
    public void two()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        // activeSelf reflects what Update last did, so lock2 is inactive once the saved count
        // reaches 2.
        if (!lock2.activeSelf)
        {
            Application.LoadLevel("Level2");
            PlayerPrefs.SetInt("levelNumber", 2);
            loading.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same pattern as two; level 3 becomes playable once the saved count reaches 3.
    /// </summary>
    public void three()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock3.activeSelf)
        {
            Application.LoadLevel("Level3");
            PlayerPrefs.SetInt("levelNumber", 3);
            loading.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Level 4 becomes playable once the saved count reaches 4.
    /// </summary>
    public void four()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock4.activeSelf)
        {
            Application.LoadLevel("Level4");
            PlayerPrefs.SetInt("levelNumber", 4);
            loading.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Level 5 becomes playable once the saved count reaches 5.
    /// </summary>
    public void five()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock5.activeSelf)
        {
            Application.LoadLevel("Level5");
            PlayerPrefs.SetInt("levelNumber", 5);
            loading.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Level 6 becomes playable once the saved count reaches 6.
    /// </summary>
    public void six()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock6.activeSelf)
        {
            Application.LoadLevel("Level6");
            PlayerPrefs.SetInt("levelNumber", 6);
            loading.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Level 7 becomes playable once the saved count reaches 7.
    /// </summary>
    public void seven()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock7.activeSelf)
        {
            Application.LoadLevel("Level7");
            PlayerPrefs.SetInt("levelNumber", 7);
            loading.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Level 8 becomes playable once the saved count reaches 8.
    /// </summary>
    public void eight()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock8.activeSelf)
        {
            Application.LoadLevel("Level8");
            PlayerPrefs.SetInt("levelNumber", 8);
            loading.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Level 9 becomes playable once the saved count reaches 9.
    /// </summary>
    public void Nine()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock9.activeSelf)
        {
            Application.LoadLevel("Level9");
            PlayerPrefs.SetInt("levelNumber", 9);
            loading.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Level 10 becomes playable once the saved count is 10 or more, the only case in which Update
    /// hides lock10.
    /// </summary>
    public void Ten()
    {
        btnSound.GetComponent<AudioSource>().Play();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
        ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
        if (!lock10.activeSelf)
        {
            Application.LoadLevel("Level10");
            PlayerPrefs.SetInt("levelNumber", 10);
            loading.gameObject.SetActive(true);
        }
    }
}
