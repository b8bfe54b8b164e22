/*
 * Runs a three-stop bus parking level. Trigger markers around each bay set four flags, and once
 * all four for a bay are set, Update freezes the bus, changes the camera view and starts the
 * passengers for that stop. Coroutines then end each stop after a delay: they switch the next bay
 * on, point the arrow at it and restore physics, camera and music. The third stop instead marks
 * the level complete. The objects found by name in Start must exist in the scene before Update or
 * the coroutines use them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ParkingLevel4 : MonoBehaviour
{
    GameObject crowdcheers;

    GameObject WalkingSound;
    GameObject levelCompleteSound;
    /// <summary>
    /// Set only by the first bay; together with isInvoking it gates the crowd-cheer schedule.
    /// </summary>
    bool isInBus;
    public GameObject parking2;
    public GameObject parking3;
    public GameObject p1, p2, p3, p4,p5,p6,p7;
    public GameObject passengers3;

    GameObject ps1, ps2;
    GameObject cam;
    Rigidbody rb;
    GameObject arrow;
    GameObject parking1;
    /// <summary>
    /// One flag per marker side of bay 1, set and cleared by the trigger callbacks; isFront is also
    /// cleared when the stop ends.
    /// </summary>
    public bool isFront, isBack, isLeft, isRight;
    public bool isFront2, isBack2, isLeft2, isRight2;
    public bool isFront3, isBack3, isLeft3, isRight3;

    /// <summary>
    /// Stays true until the first bay stop schedules the cheers, so InvokeRepeating is set up only
    /// once.
    /// </summary>
    private bool isInvoking = true;


    // Use this for initialization
    void Start()
    {
        crowdcheers = GameObject.Find("CrowdCheers");
        WalkingSound = GameObject.Find("TouristWalking");

        ps1 = GameObject.Find("Passengers1");
        ps2 = GameObject.Find("Passengers2");
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        rb = GetComponent<Rigidbody>();
        arrow = GameObject.Find("Arrow");
        parking1 = GameObject.Find("Parking1");
        // The walking sound starts off and is switched on only while passengers move at a bay.
        WalkingSound.SetActive(false);
        levelCompleteSound = GameObject.Find("MissionComplete");
    }

    // Update is called once per frame
    void Update()
    {
        // This block repeats on every frame that all four bay-1 flags stay set, re-applying the
        // same settings each time.
        if (isFront && isBack && isLeft && isRight)
        {
           

            Debug.Log("Parking 1");
		    isInBus=true;

            // A kinematic body keeps physics from moving the bus while the passengers walk.
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera>().yRotation = -85;
            cam.GetComponent<VehicleCamera>().Angle = 60;
            // Enabling a walker lets its Start play the walk animation, and its Update then
            // follows its path.
            p1.GetComponent<InstantiateController>().enabled = true;
            p2.GetComponent<InstantiateController>().enabled = true;
            p3.GetComponent<InstantiateController>().enabled = true;
            p4.GetComponent<InstantiateController>().enabled = true;
            WalkingSound.SetActive(true);
            cam.GetComponent<AudioSource>().enabled = false;
            StartCoroutine(Wait1());

        }
        // Bay 2 does not set isInBus, so the cheer schedule depends on bay 1 having been reached.
        if (isFront2 && isBack2 && isLeft2 && isRight2)
        {
            Debug.Log("Parking 2");

		
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera>().yRotation = -85;
            cam.GetComponent<VehicleCamera>().Angle = 60;
            p5.GetComponent<InstantiateController>().enabled = true;
            p6.GetComponent<InstantiateController>().enabled = true;
            p7.GetComponent<InstantiateController>().enabled = true;
            WalkingSound.SetActive(true);
            cam.GetComponent<AudioSource>().enabled = false;
            StartCoroutine(Wait2());

        }
        // No coroutine clears the bay-3 flags, so while the bus stays on the markers a new Wait3
        // starts each frame. Each one sets the same completion flag.
        if (isFront3 && isBack3 && isLeft3 && isRight3)
        {
            Debug.Log("Parking 3");

            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera>().yRotation = -85;
            cam.GetComponent<VehicleCamera>().Angle = 60;
            passengers3.SetActive(true);
            WalkingSound.SetActive(true);
            levelCompleteSound.GetComponent<AudioSource>().enabled = true;
            StartCoroutine(Wait3());

        }
		// Example: the first frame bay 1 is held schedules Crowd at 32 seconds and every 32
		// seconds after that, at 32, 64, 96 and so on.
		if(isInBus && isInvoking){
			isInvoking=false;
			InvokeRepeating("Crowd",32,32);
		}
	}

	void Crowd(){
		// Once the level has failed or completed, cheers are skipped, though the repeat itself
		// keeps running.
		if(!GamePlayValues.isLevelFailed && !GamePlayValues.isLevelCompleted)
			{
				crowdcheers.GetComponent<AudioSource>().Play();

			}
	}



    IEnumerator Wait1()
    {

        yield return new WaitForSeconds(5);
        // Update starts a copy on each frame the bay is held; only the first, which switches the
        // bay off, ends the stop, so the later ones leave the next bay's stop alone.
        if (!parking1.activeSelf) yield break;
        ps1.SetActive(false);
        parking1.SetActive(false);
        // Clearing isFront stops the bay-1 block in Update from starting more waits, even if the
        // bus stays on the markers.
        isFront = false;
        parking2.SetActive(true);
        // The arrow now points to bay 2, and physics, camera view and music go back to their
        // driving settings.
        arrow.GetComponent<TargetScript>().target = parking2.transform;
        rb.isKinematic = false;
        cam.GetComponent<VehicleCamera>().yRotation = 0;
        cam.GetComponent<VehicleCamera>().Angle = 20;
        WalkingSound.SetActive(false);
        cam.GetComponent<AudioSource>().enabled = true;


    }
    IEnumerator Wait2()
    {
        yield return new WaitForSeconds(5);
        // The same first-copy guard as Wait1, keyed on bay 2 still being active.
        if (!parking2.activeSelf) yield break;
        ps2.SetActive(false);
        parking2.SetActive(false);
        parking3.SetActive(true);
        isFront2 = false;
        rb.isKinematic = false;
        arrow.GetComponent<TargetScript>().target = parking3.transform;
        cam.GetComponent<VehicleCamera>().yRotation = 0;
        cam.GetComponent<VehicleCamera>().Angle = 20;
        WalkingSound.SetActive(false);
        cam.GetComponent<AudioSource>().enabled = true;


    }

    IEnumerator Wait3()
    {
        // Four seconds after bay 3 is filled, the shared completion flag is set, which also stops
        // Crowd from playing.
        yield return new WaitForSeconds(4);
        GamePlayValues.isLevelCompleted = true;

    }
    /// <summary>
    /// Markers are matched by object name, and names outside the twelve listed are ignored.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        #region Parking1
        if (other.gameObject.name == "Front1")
        {
            isFront = true;
        }
        if (other.gameObject.name == "Back1")
        {
            isBack = true;
        }
        if (other.gameObject.name == "Left1")
        {
            isLeft = true;
        }
        if (other.gameObject.name == "Right1")
        {
            isRight = true;
        }
        #endregion
        #region Parking2
        if (other.gameObject.name == "Front2")
        {
            isFront2 = true;
        }
        if (other.gameObject.name == "Back2")
        {
            isBack2 = true;
        }
        if (other.gameObject.name == "Left2")
        {
            isLeft2 = true;
        }
        if (other.gameObject.name == "Right2")
        {
            isRight2 = true;
        }
        #endregion
        #region Parking3
        if (other.gameObject.name == "Front3")
        {
            isFront3 = true;
        }
        if (other.gameObject.name == "Back3")
        {
            isBack3 = true;
        }
        if (other.gameObject.name == "Left3")
        {
            isLeft3 = true;
        }
        if (other.gameObject.name == "Right3")
        {
            isRight3 = true;
        }
        #endregion
    }
    /// <summary>
    /// Leaving any marker clears its flag, so a bay fires only while all four overlaps hold at the
    /// same time.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        #region Parking1
        if (other.gameObject.name == "Front1")
        {
            isFront = false;
        }
        if (other.gameObject.name == "Back1")
        {
            isBack = false;
        }
        if (other.gameObject.name == "Left1")
        {
            isLeft = false;
        }
        if (other.gameObject.name == "Right1")
        {
            isRight = false;
        }
        #endregion
        #region Parking2
        if (other.gameObject.name == "Front2")
        {
            isFront2 = false;
        }
        if (other.gameObject.name == "Back2")
        {
            isBack2 = false;
        }
        if (other.gameObject.name == "Left2")
        {
            isLeft2 = false;
        }
        if (other.gameObject.name == "Right2")
        {
            isRight2 = false;
        }
        #endregion
        #region Parking3
        if (other.gameObject.name == "Front3")
        {
            isFront3 = false;
        }
        if (other.gameObject.name == "Back3")
        {
            isBack3 = false;
        }
        if (other.gameObject.name == "Left3")
        {
            isLeft3 = false;
        }
        if (other.gameObject.name == "Right3")
        {
            isRight3 = false;
        }
        #endregion
    }
}
