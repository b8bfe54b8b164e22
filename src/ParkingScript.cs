/*
 * Runs a two-bay bus level with the same four-marker flag scheme. While bay 1 is held, the bus is
 * frozen, passengers1 and the walking sound are shown, and Wait1 ends the stop after nine seconds,
 * turns on parking2 and retargets the arrow. The first frame isInBus is true also schedules Crowd
 * every 32 seconds, and it plays cheers only while the level is neither failed nor completed.
 * Holding bay 2 shows passengers2, enables the mission-complete sound and, after five seconds,
 * marks the level completed.
 */
using UnityEngine;
using System.Collections;

public class ParkingScript : MonoBehaviour {

	private GameObject levelCompleteSound;
	private bool isInBus;
	private GameObject crowdcheers;
	private GameObject WalkingSound;
	/// <summary>
	/// Assigned in the Inspector; each group is shown when its bay is held, and only passengers1 is
	/// hidden again.
	/// </summary>
	public  GameObject passengers1;
	public  GameObject passengers2;
	private GameObject arrow;
	private Rigidbody rb;
	private GameObject cam;
	private GameObject parking1;
	public  GameObject parking2;

	public bool isFront;
	public bool isBack;
	public bool isLeft;
	public bool isRight;
	public bool isFront2;
	public bool isBack2;
	public bool isLeft2;
	public bool isRight2;
	
	/// <summary>
	/// One-shot latch: Update sets it false the first time it schedules Crowd, and nothing sets it
	/// back, so InvokeRepeating is called only once.
	/// </summary>
	private bool isInvoking= true;
	private bool isParked= true;
	
	// Use this for initialization
	void Start () {
		crowdcheers = GameObject.Find ("CrowdCheers");
		WalkingSound = GameObject.Find ("TouristWalking");
		rb = GetComponent <Rigidbody>();
		cam = GameObject.FindGameObjectWithTag ("MainCamera");
		parking1 = GameObject.Find ("Parking1");
		arrow = GameObject.Find ("Arrow");
		// Deactivated after the Find, because an inactive object could not be found by name.
		WalkingSound.SetActive (false);
		levelCompleteSound = GameObject.Find ("MissionComplete");
	}
	
	// Update is called once per frame
	void Update () {
		if (isFront == true && isBack == true && isLeft == true && isRight == true){

			Debug.Log ("PARKED !!!!!!!!!!!");
			// isInBus is true on each frame that bay 1 is held; Wait1 and the bay-2 block set it
			// false again.
			isInBus = true;
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = -85.0f;
			cam.GetComponent<VehicleCamera>().Angle = 62.0f;
			passengers1.SetActive(true);
			WalkingSound.SetActive (true);

			cam.GetComponent<AudioSource> ().enabled = false;
			StartCoroutine(Wait1 ());
		}

		if (isFront2 == true && isBack2 == true && isRight2 == true && isLeft2 == true){
			rb.isKinematic = true;
			isInBus = false;
			cam.GetComponent<VehicleCamera>().yRotation = -85.0f;
			cam.GetComponent<VehicleCamera>().Angle = 62.0f;
			passengers2.SetActive (true);
			WalkingSound.SetActive (true);
			cam.GetComponent<AudioSource> ().enabled = false;
			levelCompleteSound.GetComponent<AudioSource>().enabled = true;
			StartCoroutine (Wait2 ());
		}


		// Example: if bay 1 is first held 10 s in, Crowd first runs at 42 s and then every 32 s.
		// Nothing in this class cancels it, so it keeps running after isInBus turns false.
		if (isInBus == true && isInvoking == true) {
			isInvoking= false;
			Debug.Log ("InInvoke repeattttttttttttttttttttttttttttttttttttt");

			InvokeRepeating("Crowd",32.0f, 32.0f);

		}
	}

	private void Crowd()
	{
		// Both GamePlayValues flags gate the cheer, so it stops once the level fails or completes.
		if(GamePlayValues.isLevelFailed == false && GamePlayValues.isLevelCompleted == false){
			crowdcheers.GetComponent <AudioSource>().Play();	
		}
	}
	IEnumerator Wait1()
	{
		// The bus is held in bay 1 for 9 seconds.
		yield return new WaitForSeconds(9.0f);
		// Update starts a copy on each frame the bay is held; only the first, which switches the
		// bay off, ends the stop, so the later ones leave the next bay's stop alone.
		if (parking1.activeSelf == false) yield break;
		isInBus = false;
		parking1.SetActive (false);
		isFront = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0.0f;
		cam.GetComponent<VehicleCamera>().Angle = 20.0f;
		rb.isKinematic = false;
		passengers1.SetActive (false);
		parking2.SetActive (true);
		arrow.GetComponent<TargetScript>().target = parking2.transform;
		cam.GetComponent<AudioSource> ().enabled = true;
		WalkingSound.SetActive (false);
	}
	
	IEnumerator Wait2()
	{
		// isFront2 is cleared only after this wait, so for those five seconds Update reruns the
		// bay-2 block each frame and starts further copies; each copy sets the completion flag.
		yield return new WaitForSeconds(5.0f);
		isFront2 = false;
		WalkingSound.SetActive (false);
		GamePlayValues.isLevelCompleted = true;
	}

	
	void OnTriggerEnter(Collider other){
		// Flags are set by exact marker name, so only "Front1" to "Right2" have any effect, and
		// OnTriggerExit clears them the same way.
		if(other.gameObject.name == "Front1"){
			isFront = true;
		}
		if(other.gameObject.name == "Back1"){	
			isBack = true;                  
		}
		if(other.gameObject.name == "Left1"){	
			isLeft = true;                         
		}
		if(other.gameObject.name == "Right1"){		
			isRight = true;                     
		}
		if(other.gameObject.name == "Front2"){
			isFront2 = true;  
		}
		if(other.gameObject.name == "Back2"){	
			isBack2 = true;                  
		}
		if(other.gameObject.name == "Left2"){	
			isLeft2 = true;                         
		}
		if(other.gameObject.name == "Right2"){		
			isRight2 = true;                     
		}							
	}
	void OnTriggerExit(Collider other){
		if(other.gameObject.name == "Front1"){
			isFront = false;
		}
		if(other.gameObject.name == "Back1"){	
			isBack = false;                  
		}
		if(other.gameObject.name == "Left1"){	
			isLeft = false;                         
		}
		if(other.gameObject.name == "Right1"){		
			isRight = false;                     
		}
		if(other.gameObject.name == "Front2"){
			isFront2 = false;  
		}
		if(other.gameObject.name == "Back2"){	
			isBack2 = false;                  
		}
		if(other.gameObject.name == "Left2"){	
			isLeft2 = false;                         
		}
		if(other.gameObject.name == "Right2"){		
			isRight2 = false;                     
		}
	}
}
