/*
 * Runs a four-stop bus parking level. Trigger contacts with markers named Front, Back, Left or
 * Right plus a bay number set one flag each, and Update treats a bay as parked when all four of
 * its flags are set. A stop freezes the Rigidbody, moves the camera to a fixed view, shows that
 * bay's passengers and swaps camera audio for walking sound, then starts a timed coroutine. For
 * bays 1 to 3 the coroutine hides the finished bay, shows the next one, points the arrow at it and
 * undoes the stop. The bay 4 coroutine marks the level complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingLevel5 : MonoBehaviour {

    private GameObject crowdcheers;
    private GameObject WalkingSound;
    private GameObject levelCompleteSound;

    private GameObject cam;

    private Rigidbody rb;
    private bool isInBus;

	private GameObject arrow;

	/// <summary>
	/// Found by name in Start, unlike the later bays, which are public fields set in the Inspector.
	/// </summary>
	private GameObject parking1;
    public GameObject parking2;
	public GameObject parking3;
	public GameObject parking4;
    
    public GameObject Passengers1;
	public GameObject Passengers2;
	public GameObject Passengers3;
	public GameObject Passengers4;

	/// <summary>
	/// Bay 1 flags, one per marker. OnTriggerEnter sets each and OnTriggerExit clears it, so all
	/// four are true only while the bus overlaps every marker of the bay at once.
	/// </summary>
	public bool isFront;
	public bool isBack;
	public bool isLeft;
	public bool isRight;

	/// <summary>
	/// The same four flags for bays 2, 3 and 4, matched to markers ending in 2, 3 and 4.
	/// </summary>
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

	private bool isInvoking = true;

	// Use this for initialization
	void Start () {
        crowdcheers = GameObject.Find("CrowdCheers");
        WalkingSound = GameObject.Find("TouristWalking");
        // Find runs before this deactivation because GameObject.Find only returns active objects.
        // The cached reference is switched back on during each stop.
        WalkingSound.SetActive(false);
        levelCompleteSound = GameObject.Find("MissionComplete");
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        rb = GetComponent<Rigidbody>();
		arrow = GameObject.Find ("Arrow");
		parking1 = GameObject.Find ("Parking1");
    }
	
	// Update is called once per frame
	void Update () {
		if (isFront && isBack && isLeft && isRight) {
			Debug.Log ("Parking 1");

            // A kinematic body holds the bus still in the bay for the stop. The coroutine turns
            // physics back on afterwards.
            rb.isKinematic = true;

            // This camera view lasts for the stop. Each bay 1 to 3 coroutine resets it to
            // yRotation 0 and Angle 20.
            cam.GetComponent<VehicleCamera>().yRotation = -85;
            cam.GetComponent<VehicleCamera>().Angle = 60;

			Passengers1.SetActive (true);
            WalkingSound.SetActive(true);

            // Camera audio is off during the stop and is re-enabled by the coroutine.
            cam.GetComponent<AudioSource>().enabled = false;

			StartCoroutine (Wait1());
		}
		if (isFront2 && isBack2 && isLeft2 && isRight2) {
			Debug.Log ("Parking 2");

			rb.isKinematic = true;

            cam.GetComponent<VehicleCamera>().yRotation = -85;
            cam.GetComponent<VehicleCamera>().Angle = 60;

			Passengers2.SetActive (true);
            WalkingSound.SetActive(true);

            cam.GetComponent<AudioSource>().enabled = false;

            StartCoroutine (Wait2());

		}
		if (isFront3 && isBack3 && isLeft3 && isRight3) {
			Debug.Log ("Parking 3");

			rb.isKinematic = true;

            cam.GetComponent<VehicleCamera>().yRotation = -85;
            cam.GetComponent<VehicleCamera>().Angle = 60;

			Passengers3.SetActive (true);
            WalkingSound.SetActive(true);

            cam.GetComponent<AudioSource>().enabled = false;

            StartCoroutine (Wait3());

		}
		// Bay 4 ends the level. It plays the completion sound instead of walking sound and clears
		// none of its flags or passengers, so this block runs again each frame while the bus stays
		// in place.
		if (isFront4 && isBack4 && isLeft4 && isRight4) {
			Debug.Log ("Parking 4");

			rb.isKinematic = true;

            cam.GetComponent<VehicleCamera>().yRotation = -85;
            cam.GetComponent<VehicleCamera>().Angle = 60;

			Passengers4.SetActive (true);

            levelCompleteSound.GetComponent<AudioSource>().enabled = true;

            StartCoroutine (Wait4());

		}
	}

	IEnumerator Wait1()
	{
		yield return new WaitForSeconds(5);
		// Update starts a copy on each frame the bay is held; only the first, which switches the
		// bay off, ends the stop, so the later ones leave the next bay's stop alone.
		if (!parking1.activeSelf) yield break;
		parking1.SetActive (false);
		// Clearing one flag breaks the four-way check. Update then stops starting copies, even
		// while the bus still overlaps the other three markers.
		isFront = false;
		// The arrow's TargetScript now points at bay 2 so the player is guided there.
		arrow.GetComponent<TargetScript> ().target = parking2.transform;

		parking2.SetActive (true);

		rb.isKinematic = false;

        cam.GetComponent<VehicleCamera>().yRotation = 0;
        cam.GetComponent<VehicleCamera>().Angle = 20;

        Passengers1.SetActive(false);
        WalkingSound.SetActive(false);

        cam.GetComponent<AudioSource>().enabled = true;

    }

	IEnumerator Wait2()
	{
		yield return new WaitForSeconds(5);
		// Same guard as in Wait1. Later copies find bay 2 already off and exit without touching
		// bay 3's stop.
		if (!parking2.activeSelf) yield break;
		parking2.SetActive (false);
		parking3.SetActive (true);

		isFront2 = false;
		rb.isKinematic = false;

        arrow.GetComponent<TargetScript>().target = parking3.transform;

        cam.GetComponent<VehicleCamera>().yRotation = 0;
        cam.GetComponent<VehicleCamera>().Angle = 20;

        Passengers2.SetActive(false);
        WalkingSound.SetActive(false);

        cam.GetComponent<AudioSource>().enabled = true;

    }

	IEnumerator Wait3()
	{
		// Bay 3 holds its stop for 7.5 seconds instead of 5.
		yield return new WaitForSeconds(7.5f);
		if (!parking3.activeSelf) yield break;
		parking3.SetActive (false);
        parking4.SetActive(true);

		isFront3 = false;
		rb.isKinematic = false;

        arrow.GetComponent<TargetScript>().target = parking4.transform;

        cam.GetComponent<VehicleCamera>().yRotation = 0;
        cam.GetComponent<VehicleCamera>().Angle = 20;

        Passengers3.SetActive(false);
        WalkingSound.SetActive(false);

        cam.GetComponent<AudioSource>().enabled = true;

    }

	IEnumerator Wait4()
	{
		// There is no guard here. Each copy started by Update sets the same completion flag after
		// 4 seconds.
		yield return new WaitForSeconds (4);
        GamePlayValues.isLevelCompleted = true;
    }

	/// <summary>
	/// Markers are matched by exact GameObject name, and any other collider changes nothing. Every
	/// check runs even after one matches.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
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
	}
	/// <summary>
	/// Mirrors OnTriggerEnter by clearing a flag when the bus leaves its marker. Pulling partly out
	/// of a bay therefore stops the check from firing again, but a coroutine that has already
	/// started still runs.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "Front1") {
			isFront = false;
		}
		if (other.gameObject.name == "Back1") {
			isBack= false;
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
	}

}
