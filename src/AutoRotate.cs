/*
 * Turns this object each frame to face the current entry of gcs. The index advances on entering a
 * trigger named Cube or Cube1, and the object switches itself off on touching any Left1–Right4
 * parking marker.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    public Transform[] gcs;
    private int i;

    void Start()
    {

    }

    void Update()
    {
        transform.LookAt(gcs[i]);
        Debug.Log("I == " + i);

    }


    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name == "Cube" || collider.gameObject.name == "Cube1")
        {
            i++;
        }

        if (collider.gameObject.name == "Left1" || collider.gameObject.name == "Right1" ||
            collider.gameObject.name == "Left2" || collider.gameObject.name == "Right2" ||
            collider.gameObject.name == "Left3" || collider.gameObject.name == "Right3" ||
            collider.gameObject.name == "Left4" || collider.gameObject.name == "Right4")
        {
            gameObject.SetActive(false);
        }
    }
}
