using UnityEngine;

public class TargetScript : MonoBehaviour {

	public Transform target;					//bind target(i.e; bus) with it

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this object turned toward target every frame; target must be assigned or LookAt
		// has nothing to face.
		transform.LookAt (target);				// it will track target	

	}
}
