/*
 * Runs an in-level screen from its UI buttons and the shared level-result flags. Button handlers
 * set the public isMove flags and swap engine sound objects while a button is held. Each frame,
 * Update checks the static GamePlayValues flags and swaps once to the fail or complete panel,
 * freezing Time.timeScale and recording progress under the PlayerPrefs keys "levelNumber" and
 * "unlockedLevels". The menu, restart, next and resume handlers reset those flags and the time
 * scale, then load scenes. Start must find the bus, camera and sound objects by name or tag before
 * Update or any handler uses them.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UINController : MonoBehaviour {
    GameObject Bus;
    GameObject busBody;
    GameObject fr;
    GameObject fl;
    /// <summary>
    /// Static, so it keeps its value across scene loads; the menu, restart and resume handlers set
    /// it back to false.
    /// </summary>
    public static bool ispause=false;
    public GameObject cameraView;
    /// <summary>
    /// Is 1 while the outer camera is in use, so the next click switches to the inner view, and 0
    /// while the inner view is in use.
    /// </summary>
    int timesclick = 1;
    /// <summary>
    /// Latch that makes the fail or complete branch of Update run only once per instance; a
    /// reloaded scene creates a new instance with it false.
    /// </summary>
    bool isAd;

	GameObject mainCamera;
	public GameObject ADMOB;
	GameObject BtnSound;
	public GameObject RaceSound; 
	public GameObject ReverseSound;
	public GameObject IdleSound;
	GameObject MissionStartSound;

	public GameObject PausePanel;
	public GameObject CompletePanel;
	public GameObject FailPanel;
	public GameObject GamePanel;

	/// <summary>
	/// Each flag is true from its button's Down handler until its Up handler.
	/// </summary>
	public bool isMoveForward;
	public bool isMoveBackward;
	public bool isMoveRight;
	public bool isMoveLeft;

	int unLockedLevels;
	int levelNo;
	/// <summary>
	/// Stops the progress write in Update from repeating on later frames.
	/// </summary>
	bool islevel = true;



	/// <summary>
	/// OnBriefing shows this screen with the panel among L1 to L10 that matches the stored
	/// levelNumber.
	/// </summary>
	public GameObject BriefScreen;
	public GameObject L1;
	public GameObject L2;
	public GameObject L3;
	public GameObject L4;
	public GameObject L5;
	public GameObject L6;
	public GameObject L7;
	public GameObject L8;
	public GameObject L9;
	public GameObject L10;

	// Use this for initialization
	void Start () {
		// A null result from these lookups makes later uses throw NullReferenceException.
		Bus = GameObject.Find("Bus");
        busBody = GameObject.FindGameObjectWithTag("body");
        fr = GameObject.FindGameObjectWithTag("fr");
        fl = GameObject.FindGameObjectWithTag("fl");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		levelNo=PlayerPrefs.GetInt("levelNumber");
		// Preloads an interstitial so a later ShowInterstitialAd call has an ad ready.
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();

		if(!PausePanel.activeSelf)
		{
			ADMOB.GetComponent<AndroidGoogleAdsExample>().CreateBannerUpperCneter();
		}
		BtnSound = GameObject.Find("BtnSound");
		MissionStartSound = GameObject.Find("MissionStart");
	}
	
	// Update is called once per frame
	void Update () { 

		// If both result flags are set in the same frame, only this failure branch runs, because
		// it sets isAd before the completion check.
		if(GamePlayValues.isLevelFailed && !isAd)
		{
			isAd = true;
			mainCamera.GetComponent<AudioSource>().enabled=false;
			ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Hide();
			if (Advertisement.IsReady()) 
			{
				Advertisement.Show();
			}
			
			Debug.Log("LevelFail");
			// A time scale of 0 stops scaled time and physics, but Update keeps running every
			// frame.
			Time.timeScale = 0;

			GamePanel.gameObject.SetActive(false);
			BriefScreen.SetActive(false);
			PausePanel.gameObject.SetActive(false);
			CompletePanel.gameObject.SetActive(false);
			FailPanel.gameObject.SetActive(true);

			Bus.gameObject.SetActive(false);

			RaceSound.SetActive(false);
			IdleSound.SetActive(false);
			ReverseSound.SetActive(false);
		}




		if(GamePlayValues.isLevelCompleted && !isAd)
		{
			isAd = true;
			ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Hide();
			if (Advertisement.IsReady()) 
			{
				Advertisement.Show();
			}
			
			Time.timeScale = 0;
			
			GamePanel.gameObject.SetActive(false);
			BriefScreen.SetActive(false);
			PausePanel.gameObject.SetActive(false);
			FailPanel.gameObject.SetActive(false);
			
			CompletePanel.gameObject.SetActive(true);

			Bus.gameObject.SetActive(false);

			RaceSound.SetActive(false);
			IdleSound.SetActive(false);
			ReverseSound.SetActive(false);

			if(islevel)
			{
				islevel=false;
				levelNo=PlayerPrefs.GetInt("levelNumber");
				// && binds tighter than ||, so this is levelNumber 0, or levelNumber 1 with at
				// most 2 unlocked. For example, finishing level 0 stores levelNumber 1 and
				// unlockedLevels 2.
				if(PlayerPrefs.GetInt("levelNumber")==0 || PlayerPrefs.GetInt("levelNumber")==1 && PlayerPrefs.GetInt("unlockedLevels")<=2)
				{
					PlayerPrefs.SetInt("levelNumber",1);
					PlayerPrefs.SetInt("unlockedLevels",2);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==2 && PlayerPrefs.GetInt("unlockedLevels")<=3)
				{
					PlayerPrefs.SetInt("levelNumber",2);
					PlayerPrefs.SetInt("unlockedLevels",3);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==3 && PlayerPrefs.GetInt("unlockedLevels")<=4)
				{
					PlayerPrefs.SetInt("levelNumber",3);
					PlayerPrefs.SetInt("unlockedLevels",4);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==4 && PlayerPrefs.GetInt("unlockedLevels")<=5)
				{
					PlayerPrefs.SetInt("levelNumber",4);
					PlayerPrefs.SetInt("unlockedLevels",5);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==5 && PlayerPrefs.GetInt("unlockedLevels")<=6)
				{
					PlayerPrefs.SetInt("levelNumber",5);
					PlayerPrefs.SetInt("unlockedLevels",6);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==6 && PlayerPrefs.GetInt("unlockedLevels")<=7)
				{
					PlayerPrefs.SetInt("levelNumber",6);
					PlayerPrefs.SetInt("unlockedLevels",7);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==7 && PlayerPrefs.GetInt("unlockedLevels")<=8)
				{
					PlayerPrefs.SetInt("levelNumber",7);
					PlayerPrefs.SetInt("unlockedLevels",8);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==8 && PlayerPrefs.GetInt("unlockedLevels")<=9)
				{
					PlayerPrefs.SetInt("levelNumber",8);
					PlayerPrefs.SetInt("unlockedLevels",9);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==9 && PlayerPrefs.GetInt("unlockedLevels")<=10)
				{
					PlayerPrefs.SetInt("levelNumber",9);
					PlayerPrefs.SetInt("unlockedLevels",10);
				}
				else if(PlayerPrefs.GetInt("levelNumber")==10 && PlayerPrefs.GetInt("unlockedLevels")<=11)
				{
					PlayerPrefs.SetInt("levelNumber",10);
					PlayerPrefs.SetInt("unlockedLevels",11);
				}
			}
		}
			// Runs every frame, outside both result branches.
			Debug.Log("levelNumber =========== "+PlayerPrefs.GetInt("levelNumber"));
	}
	 
	public void OnMenuClick(){
        ispause = false; 
        // These flags are static, so clearing them stops the next scene from reopening the fail or
        // complete panel at once.
        GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted = false;
		// Time.timeScale is global and would stay 0 after a pause or result screen unless it is
		// restored here.
		Time.timeScale = 1;
		BtnSound.GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu");
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		
	}

	public void OnRestartClick(){
        ispause = false;
        GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted = false;
		Bus.gameObject.SetActive(true);
		Time.timeScale =1;
		// Reloads the current scene by its index; the panel and sound calls that follow still run
		// on this frame's objects.
		Application.LoadLevel( Application.loadedLevel);
		PausePanel.gameObject.SetActive(false);
		CompletePanel.gameObject.SetActive(false);
		BriefScreen.SetActive(false);
		FailPanel.gameObject.SetActive(false);
		BtnSound.GetComponent<AudioSource>().Play();
		
	}

	public void OnResumeClick(){
        ispause = false;
        // Shows the banner again after OnPauseClick or a result screen hid it.
        ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Show();
		Bus.gameObject.SetActive(true);
        GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted = false;
		Time.timeScale=1;
		GamePanel.gameObject.SetActive(true);
		PausePanel.gameObject.SetActive(false);
		BriefScreen.SetActive(false);
		CompletePanel.gameObject.SetActive(false);
		FailPanel.gameObject.SetActive(false);
		BtnSound.GetComponent<AudioSource>().Play();
	}

	public void OnNextClick()
	{
		GamePlayValues.isLevelFailed =false;
		GamePlayValues.isLevelCompleted = false;
		Bus.gameObject.SetActive(true);
		BtnSound.GetComponent<AudioSource>().Play();
		GamePanel.SetActive(true);
		CompletePanel.SetActive(false);
		BriefScreen.SetActive(false);
		FailPanel.SetActive(false);
		Time.timeScale =1;
	
		// Stored level n loads scene "Level" n+1 and stores n+1, with 0 treated as 1. For example,
		// 4 loads Level5 and stores 5. A value of 10 or above matches no branch, so no scene
		// loads.
		if(PlayerPrefs.GetInt("levelNumber")==0 || PlayerPrefs.GetInt("levelNumber")==1){
			Application.LoadLevel("Level2");
			PlayerPrefs.SetInt("levelNumber",2);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==2){
			Application.LoadLevel("Level3");
			PlayerPrefs.SetInt("levelNumber",3);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==3){
			Application.LoadLevel("Level4");
			PlayerPrefs.SetInt("levelNumber",4);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==4){
			Application.LoadLevel("Level5");
			PlayerPrefs.SetInt("levelNumber",5);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==5){
			Application.LoadLevel("Level6");
			PlayerPrefs.SetInt("levelNumber",6);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==6){
			Application.LoadLevel("Level7");
			PlayerPrefs.SetInt("levelNumber",7);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==7){
			Application.LoadLevel("Level8");
			PlayerPrefs.SetInt("levelNumber",8);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==8){
			Application.LoadLevel("Level9");
			PlayerPrefs.SetInt("levelNumber",9);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==9){
			Application.LoadLevel("Level10");
			PlayerPrefs.SetInt("levelNumber",10);
		}
	}

	public void OnPauseClick(){
        // Only forward movement is cleared, so the other held-button flags keep their values while
        // paused.
        isMoveForward = false;
        ispause = true;
        ADMOB.GetComponent<AndroidGoogleAdsExample>().B1Hide();
        GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted = false;
		PausePanel.gameObject.SetActive(true);
		GamePanel.gameObject.SetActive(false);
		BriefScreen.SetActive(false);
		CompletePanel.gameObject.SetActive(false);
		FailPanel.gameObject.SetActive(false);
		Time.timeScale =0; 
		BtnSound.GetComponent<AudioSource>().Play();
		Bus.gameObject.SetActive(false);
 
		// Shows the preloaded interstitial, then starts loading the next one.
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		
	}


	/// <summary>
	/// Holding accelerate swaps the idle loop for the race loop and silences the mission-start
	/// sound.
	/// </summary>
	public void OnRaceClickDown(){
		isMoveForward=true;
		MissionStartSound.SetActive(false);
		IdleSound.SetActive(false);
		RaceSound.SetActive(true);
    }

	public void OnRaceClickUp(){
		isMoveForward=false;
		RaceSound.SetActive(false);
		IdleSound.SetActive(true);
    }

	/// <summary>
	/// Mirrors the accelerate handler, using the reverse loop instead.
	/// </summary>
	public void OnBreakClickDown(){
		isMoveBackward=true;
		MissionStartSound.SetActive(false);
		IdleSound.SetActive(false);
		ReverseSound.SetActive(true);
    }
	 	
    public void OnBreakClickUp(){
		isMoveBackward=false;
		ReverseSound.SetActive(false);
		IdleSound.SetActive(true);
        
    }

	/// <summary>
	/// Steering flags change no sounds.
	/// </summary>
	public void OnRightClickDown(){
		isMoveRight=true;
		
	}
		
	public void OnRightClickUp(){
		isMoveRight=false;
	}

	public void OnLeftClickDown(){
		isMoveLeft=true;
		
	}
		
	public void OnLeftClickUp(){
		isMoveLeft=false;
	}


    public void OnCameraClick()
    {
        // Switches to the inner view and hides the body and the objects tagged fr and fl; the else
        // branch restores the outer camera values and shows them again.
        if(timesclick==1)
        {
            Debug.Log("inner");
            mainCamera.GetComponent<VehicleCamera>().Angle=13.76f;
            mainCamera.GetComponent<VehicleCamera>().yRotation = 0.0f;
			mainCamera.GetComponent<VehicleCamera>().height = 3.1f;
			mainCamera.GetComponent<VehicleCamera>().distance = -6.87f;
			cameraView.SetActive(true);
            busBody.SetActive(false);
            fr.SetActive(false);
            fl.SetActive(false);
            timesclick=0;

        }
        
        else if(timesclick==0)
        {
			mainCamera.GetComponent<VehicleCamera>().Angle=20;
			mainCamera.GetComponent<VehicleCamera>().yRotation = 0.0f;
			mainCamera.GetComponent<VehicleCamera>().height = 1f;
			mainCamera.GetComponent<VehicleCamera>().distance = 28.4f;
			cameraView.SetActive(false);
			busBody.SetActive(true);
            fr.SetActive(true);
            fl.SetActive(true);

			timesclick=1;
        }
    }
	public void OnBriefCross(){
		Time.timeScale=1;
		BriefScreen.SetActive(false);
		GamePanel.SetActive(true);
	}
	/// <summary>
	/// Freezes time while the briefing is open; OnBriefCross sets it back to 1.
	/// </summary>
	public void OnBriefing(){
		Time.timeScale=0;
		BriefScreen.SetActive(true);
		GamePanel.SetActive(false);
		PausePanel.SetActive(false);
		CompletePanel.SetActive(false);
		FailPanel.SetActive(false);

		// The values checked are distinct, so at most one panel is switched on, and panels shown
		// earlier are not switched off here.
		if(PlayerPrefs.GetInt("levelNumber")==1 || PlayerPrefs.GetInt("levelNumber")==0 ){
			L1.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==2){
			L2.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==3){
			L3.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==4){
			L4.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==5){
			L5.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==6){
			L6.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==7){
			L7.SetActive(true);
		}if(PlayerPrefs.GetInt("levelNumber")==8){
			L8.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==9){
			L9.SetActive(true);
		}
		if(PlayerPrefs.GetInt("levelNumber")==10){
			L10.SetActive(true);
		}
	}
}
