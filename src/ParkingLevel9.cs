/*
 * Runs a five-stop bus parking level. Trigger markers around each bay set four flags per bay, and
 * while all four are set, Update freezes the bus, tilts the camera, starts that bay's passenger
 * spawners and walking sound, and starts that bay's coroutine. After a delay the coroutine
 * restores physics, camera and engine audio, hides the bay and its passengers, turns on the next
 * bay and points the arrow at it. The fifth bay instead shows passengers5 and enables the
 * mission-complete sound, and its coroutine sets GamePlayValues.isLevelCompleted after four
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class ParkingLevel9 : MonoBehaviour {
	
	private GameObject crowdcheers;
	private GameObject WalkingSound;
	private GameObject levelCompleteSound;
	
	private bool isInBus;
	
	/// <summary>
	/// passengers1 to passengers4 are found by name in Start, and each is hidden when its bay's
	/// coroutine ends; passengers5 is assigned in the Inspector and is only shown at the last bay.
	/// </summary>
	private GameObject passengers1; 
	private GameObject passengers2;
	private GameObject passengers3;
	private GameObject passengers4;
	public  GameObject passengers5;

	/// <summary>
	/// Set in the Inspector. Each of these is turned on by the previous bay's coroutine, and
	/// parking2 to parking4 are turned off again by their own coroutine.
	/// </summary>
	public GameObject parking2;
	public GameObject parking3;
	public GameObject parking4;
	public GameObject parking5;

	/// <summary>
	/// Spawner objects, paired per bay: P1/P2 for bay 1, P3/P4 for bay 2, P5/P6 for bay 3, P7/P8
	/// for bay 4. Their InstantiateController is enabled while the bay is held, and nothing in this
	/// class disables it again.
	/// </summary>
	private GameObject P1;
	private GameObject P2;
	private GameObject P3;
	private GameObject P4;
	private GameObject P5;
	private GameObject P6;
	private GameObject P7;
	private GameObject P8;

	private GameObject cam;
	private Rigidbody rb;

	private GameObject arrow;
	/// <summary>
	/// Found by name in Start, so it must be active then, because GameObject.Find only returns
	/// active objects. Wait1 reads its activeSelf as the guard that ends a stop only once.
	/// </summary>
	private GameObject parking1;

	/// <summary>
	/// One flag per side marker and bay, for example "Left3" drives isLeft3. OnTriggerEnter sets
	/// each flag and OnTriggerExit clears it, and a bay counts as held only while all four of its
	/// flags are true.
	/// </summary>
	public bool isFront;
	public bool isBack;
	public bool isLeft;
	public bool isRight;
	public bool isFront2;
	public bool isBack2;
	public bool isLeft2;
	public bool isRight2;
	public bool isFront3;
	public bool isBack3;
	public bool isLeft3;
	public bool isRight3;
	public bool isFront4;
	public bool isBack4;
	public bool isLeft4;
	public bool isRight4;
	public bool isFront5;
	public bool isBack5;
	public bool isLeft5;
	public bool isRight5;

	private bool isInvoking = true;


	// Use this for initialization
	void Start () {
		crowdcheers = GameObject.Find ("CrowdCheers");
		// TouristWalking is looked up before it is switched off, because GameObject.Find would not
		// find it once it is inactive; later SetActive calls use this reference.
		WalkingSound = GameObject.Find ("TouristWalking");
		WalkingSound.SetActive (false);
		levelCompleteSound = GameObject.Find ("MissionComplete");
		
		passengers1 = GameObject.Find ("Passengers1");
		passengers2 = GameObject.Find ("Passengers2");
		passengers3 = GameObject.Find ("Passengers3");
		passengers4 = GameObject.Find ("Passengers4");
		
		P1 = GameObject.Find ("P1");
		P2 = GameObject.Find ("P2");
		P3 = GameObject.Find ("P3");
		P4 = GameObject.Find ("P4");
		P5 = GameObject.Find ("P5");
		P6 = GameObject.Find ("P6");
		P7 = GameObject.Find ("P7");
		P8 = GameObject.Find ("P8");
		
		rb = GetComponent <Rigidbody>();
		// The camera is found by tag, and its VehicleCamera and AudioSource are read again on
		// every stop rather than cached.
		cam = GameObject.FindGameObjectWithTag ("MainCamera");
		parking1 = GameObject.Find ("Parking1");
		arrow = GameObject.Find ("Arrow");
	}
	
	// Update is called once per frame
	void Update () {
		
		//Parking 1
		if (isFront == true && isBack == true && isLeft == true && isRight == true){
			// These steps run on every frame that bay 1 stays held. Making the rigidbody kinematic
			// stops physics from moving the bus. yRotation -85 and Angle 60 replace the driving
			// values 0 and 20 that Wait1 puts back.
			Debug.Log ("Parking 1");
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = -85.0f;
			cam.GetComponent<VehicleCamera>().Angle = 60.0f;
			
			P1.GetComponent<InstantiateController> ().enabled = true;
			P2.GetComponent<InstantiateController> ().enabled = true;
			WalkingSound.SetActive (true);
			// The camera's AudioSource stays off for the stop; the bay's coroutine turns it on
			// again.
			cam.GetComponent<AudioSource> ().enabled = false;
			StartCoroutine (Wait1 ());
		}
		//Parking 2
		if (isFront2 == true && isBack2 == true && isLeft2 == true && isRight2 == true){
			// Bay 2 repeats bay 1's steps with the P3/P4 spawners and Wait2. All five bay checks
			// are separate ifs, so each one is tested on every frame.
			Debug.Log ("Parking 2");
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = -85.0f;
			cam.GetComponent<VehicleCamera>().Angle = 60.0f;
			
			P3.GetComponent<InstantiateController> ().enabled = true;
			P4.GetComponent<InstantiateController> ().enabled = true;
			WalkingSound.SetActive (true);
			cam.GetComponent<AudioSource> ().enabled = false;
			StartCoroutine (Wait2 ());
		}
		//Parking 3
		if (isFront3 == true && isBack3 == true && isLeft3 == true && isRight3 == true){
			Debug.Log ("Parking 3");
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = -85.0f;
			cam.GetComponent<VehicleCamera>().Angle = 60.0f;
			
			P5.GetComponent<InstantiateController> ().enabled = true;
			P6.GetComponent<InstantiateController> ().enabled = true;
			WalkingSound.SetActive (true);
			cam.GetComponent<AudioSource> ().enabled = false;
			StartCoroutine (Wait3 ());
		}
		//Parking 4
		if (isFront4 == true && isBack4 == true && isLeft4 == true && isRight4 == true){
			Debug.Log ("Parking 4");
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = -85.0f;
			cam.GetComponent<VehicleCamera>().Angle = 60.0f;
			
			P7.GetComponent<InstantiateController> ().enabled = true;
			P8.GetComponent<InstantiateController> ().enabled = true;
			WalkingSound.SetActive (true);
			cam.GetComponent<AudioSource> ().enabled = false;
			StartCoroutine (Wait4 ());
		}
		//Parking 5
		if (isFront5 == true && isBack5 == true && isLeft5 == true && isRight5 == true){
			// The final bay starts no spawners. Wait5 only sets the completion flag, so the
			// kinematic body and stop camera set here stay in place.
			Debug.Log ("Parking 5");
			
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = -85.0f;
			cam.GetComponent<VehicleCamera>().Angle = 60.0f;
			passengers5.SetActive(true);
			cam.GetComponent<AudioSource> ().enabled = false;
			levelCompleteSound.GetComponent<AudioSource>().enabled = true;
			StartCoroutine (Wait5 ());
		}
	}
	/// <summary>
	/// Matches the other collider's exact, case-sensitive name, so one contact sets at most one
	/// flag; any other name changes nothing.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "Front1") {
			isFront = true;
		}
		if (other.gameObject.name == "Back1") {
			isBack = true;
		}
		if (other.gameObject.name == "Left1") {
			isLeft = true;
		}
		if (other.gameObject.name == "Right1") {
			isRight = true;
		}
		if (other.gameObject.name == "Front2") {
			isFront2 = true;
		}
		if (other.gameObject.name == "Back2") {
			isBack2 = true;
		}
		if (other.gameObject.name == "Left2") {
			isLeft2 = true;
		}
		if (other.gameObject.name == "Right2") {
			isRight2 = true;
		}
		if (other.gameObject.name == "Front3") {
			isFront3 = true;
		}
		if (other.gameObject.name == "Back3") {
			isBack3 = true;
		}
		if (other.gameObject.name == "Left3") {
			isLeft3 = true;
		}
		if (other.gameObject.name == "Right3") {
			isRight3 = true;
		}
		if (other.gameObject.name == "Front4") {
			isFront4 = true;
		}
		if (other.gameObject.name == "Back4") {
			isBack4 = true;
		}
		if (other.gameObject.name == "Left4") {
			isLeft4 = true;
		}
		if (other.gameObject.name == "Right4") {
			isRight4 = true;
		}
		if (other.gameObject.name == "Front5") {
			isFront5 = true;
		}
		if (other.gameObject.name == "Back5") {
			isBack5 = true;
		}
		if (other.gameObject.name == "Left5") {
			isLeft5 = true;
		}
		if (other.gameObject.name == "Right5") {
			isRight5 = true;
		}
	}

	/// <summary>
	/// Mirrors OnTriggerEnter, so a bay's condition drops as soon as the bus leaves any one of its
	/// four markers.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other.gameObject.name == "Front1") {
			isFront = false;
		}
		if (other.gameObject.name == "Back1") {
			isBack = false;
		}
		if (other.gameObject.name == "Left1") {
			isLeft = false;
		}
		if (other.gameObject.name == "Right1") {
			isRight = false;
		}
		if (other.gameObject.name == "Front2") {
			isFront2 = false;
		}
		if (other.gameObject.name == "Back2") {
			isBack2 = false;
		}
		if (other.gameObject.name == "Left2") {
			isLeft2 = false;
		}
		if (other.gameObject.name == "Right2") {
			isRight2 = false;
		}
		if (other.gameObject.name == "Front3") {
			isFront3 = false;
		}
		if (other.gameObject.name == "Back3") {
			isBack3 = false;
		}
		if (other.gameObject.name == "Left3") {
			isLeft3 = false;
		}
		if (other.gameObject.name == "Right3") {
			isRight3 = false;
		}
		if (other.gameObject.name == "Front4") {
			isFront4 = false;
		}
		if (other.gameObject.name == "Back4") {
			isBack4 = false;
		}
		if (other.gameObject.name == "Left4") {
			isLeft4 = false;
		}
		if (other.gameObject.name == "Right4") {
			isRight4 = false;
		}
		if (other.gameObject.name == "Front5") {
			isFront5 = false;
		}
		if (other.gameObject.name == "Back5") {
			isBack5 = false;
		}
		if (other.gameObject.name == "Left5") {
			isLeft5 = false;
		}
		if (other.gameObject.name == "Right5") {
			isRight5 = false;
		}
	}
	
	IEnumerator Wait1()
	{
		// Bays 1 to 3 hold the bus for 2.5 seconds before the stop ends.
		yield return new WaitForSeconds(2.5f);
		// Update starts a copy on each frame the bay is held; only the first, which switches the
		// bay off, ends the stop, so the later ones leave the next bay's stop alone.
		if (parking1.activeSelf == false) yield break;
		rb.isKinematic = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0.0f;
		cam.GetComponent<VehicleCamera>().Angle = 20.0f;

		passengers1.SetActive (false);
		parking1.SetActive (false);
		// Only isFront is cleared here, and that alone makes bay 1's four-flag test false on the
		// next frame, so Update stops re-entering the stop.
		isFront = false;
		// The next bay is turned on and the arrow's TargetScript is retargeted at it, so the
		// player is guided to bay 2.
		parking2.SetActive (true);
		arrow.GetComponent<TargetScript>().target = parking2.transform;
		WalkingSound.SetActive (false);
		cam.GetComponent<AudioSource> ().enabled = true;
	}

	IEnumerator Wait2()
	{
		yield return new WaitForSeconds(2.5f);
		if (parking2.activeSelf == false) yield break;
		rb.isKinematic = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0.0f;
		cam.GetComponent<VehicleCamera>().Angle = 20.0f;

		passengers2.SetActive (false);
		parking2.SetActive (false);
		isFront2 = false;
		parking3.SetActive (true);
		arrow.GetComponent<TargetScript>().target = parking3.transform;
		WalkingSound.SetActive (false);
		cam.GetComponent<AudioSource> ().enabled = true;
	}

	IEnumerator Wait3()
	{
		yield return new WaitForSeconds(2.5f);
		if (parking3.activeSelf == false) yield break;
		rb.isKinematic = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0.0f;
		cam.GetComponent<VehicleCamera>().Angle = 20.0f;

		passengers3.SetActive (false);
		parking3.SetActive (false);
		isFront3 = false;
		parking4.SetActive (true);
		arrow.GetComponent<TargetScript>().target = parking4.transform;
		WalkingSound.SetActive (false);

		cam.GetComponent<AudioSource> ().enabled = true;
	}

	IEnumerator Wait4()
	{
		// Bay 4 holds the bus for 7 seconds instead of the 2.5 used for bays 1 to 3.
		yield return new WaitForSeconds(7.0f);
		if (parking4.activeSelf == false) yield break;
		rb.isKinematic = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0.0f;
		cam.GetComponent<VehicleCamera>().Angle = 20.0f;

		passengers4.SetActive (false);
		parking4.SetActive (false);
		isFront4 = false;
		parking5.SetActive (true);
		arrow.GetComponent<TargetScript>().target = parking5.transform;
		WalkingSound.SetActive (false);
		cam.GetComponent<AudioSource> ().enabled = true;
	}
	
	IEnumerator Wait5()
	{
		// This has no activeSelf guard: each copy that Update starts sets
		// GamePlayValues.isLevelCompleted to true four seconds after it began.
		yield return new WaitForSeconds(4.0f);
		GamePlayValues.isLevelCompleted = true;
	}
}
