using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TimeController : MonoBehaviour {


	GameObject mainCamera;					// taking game objects
	GameObject TimeOverSound;

	public Text timerText;                      //for text

	public float secondsRemaining;				// taking for seconds
	public float minuites;						//for total time
	public bool isLvlfld = false;				// to track for level fail

	void Start()
	{
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");									
		// After a one second delay, takes one second off secondsRemaining each second.
		InvokeRepeating("secondsTimeRemaining", 1.0f, 1.0f);        // this function is called every second
		TimeOverSound = GameObject.Find ("TimeOver");

	}
	void Update()
	{

		// Exact equality works because the repeating call lowers the value by whole steps; a
		// minute is borrowed and seconds restart at 59.
		if (secondsRemaining == 0 && minuites!=0) 
		{
			minuites--;
			secondsRemaining = 59;
		}

		// isLvlfld makes the failure steps run only once, even though the time stays at 0:0.
		if (minuites == 0 && secondsRemaining == 0 && !isLvlfld) 
		{
			Debug.Log ("time end");
			GamePlayValues.isLevelFailed = true;
			mainCamera.GetComponent<AudioSource> ().enabled = false;
			TimeOverSound.GetComponent<AudioSource> ().enabled = true;
			timerText.gameObject.SetActive (false);
			isLvlfld = true;
		}
		// Seconds are not zero-padded, so nine seconds shows as "2:9".
		timerText.text=minuites + ":" + secondsRemaining;              // it will Convert to string
	}
	void secondsTimeRemaining() {
		secondsRemaining--;
	}
}
