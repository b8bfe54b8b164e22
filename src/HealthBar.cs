/*
 * Tracks bus damage as the horizontal scale of a UI image, starting from full width. Collisions
 * shrink the bar and play a hit sound. Update watches for the bar reaching zero and fails the
 * level. Hitting a HeavySoldier hides the gameplay panel and fails the level three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    GameObject mainCamera;
    GameObject busHitSound;
    GameObject BusLifeEndSound;

    public Image hbar;

    float reduceHealth = -0.1f;



    // Use this for initialization
    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        Gamepanel = GameObject.Find("GamePlay");
        busHitSound = GameObject.Find("BusHitSound");
        BusLifeEndSound = GameObject.Find("MissionFailOnHealth");
    }

    GameObject Gamepanel;

    // Update is called once per frame
    void Update()
    {

        // With 0.06 taken per hit from a width of 1, the 17th hit gives 1 - 17 × 0.06 = -0.02,
        // which is the first value at or below zero.
        if (hbar.transform.localScale.x <= 0)
        {
            BusLifeEndSound.GetComponent<AudioSource>().enabled = true;
            Debug.Log("LEVELFAIL");
            GamePlayValues.isLevelFailed = true;
            mainCamera.GetComponent<AudioSource>().enabled = false;
            // Putting the scale back to one means this branch fires once per emptied bar rather
            // than on every later frame.
            hbar.transform.localScale = Vector3.one;
        }


    }


    void OnCollisionEnter(Collision col)
    {
        busHitSound.GetComponent<AudioSource>().Play();

        Debug.Log("tag ===== " + col.gameObject.tag);
        // Every collision plays the hit sound, but contact with objects tagged Road costs no
        // health.
        if (col.gameObject.tag != "Road")
        {
            hbar.transform.localScale -= new Vector3(0.06f, 0, 0);
        }

        if (col.gameObject.tag == "HeavySoldier")
        {
            Gamepanel.SetActive(false);
            StartCoroutine(Wait());
        }


    }

    /// <summary>
    /// Three seconds after the panel is hidden, sets the shared fail flag and mutes the camera's
    /// music.
    /// </summary>
    IEnumerator Wait()
    {
      
        yield return new WaitForSeconds(3);
        GamePlayValues.isLevelFailed = true;
        mainCamera.GetComponent<AudioSource>().enabled = false;
    }


}
