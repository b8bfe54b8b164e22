/*
 * Every frame, the saved PlayerPrefs value "Color" picks one of five textures for the truck's
 * material. Values 1 to 5 map to red, yellow, sky blue, blue and green.
 */
using UnityEngine;

public class ColorController : MonoBehaviour {

    public GameObject truck;
    public Texture RedT, yellowT, greenT, SkyBlue, Blue;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Any other stored value, including the default 0 for a missing key, leaves the current
        // texture as it is. Because this runs every frame, a new stored value shows up on the next
        // frame.
        if (PlayerPrefs.GetInt("Color") == 1)
        {
            truck.GetComponent<Renderer>().material.mainTexture = RedT;
        }
        if (PlayerPrefs.GetInt("Color") == 2)
        {
            truck.GetComponent<Renderer>().material.mainTexture = yellowT;
        }
        if (PlayerPrefs.GetInt("Color") == 3)
        {
            truck.GetComponent<Renderer>().material.mainTexture = SkyBlue;
        }
        if (PlayerPrefs.GetInt("Color") == 4)
        {
            truck.GetComponent<Renderer>().material.mainTexture = Blue;
        }
        if (PlayerPrefs.GetInt("Color") == 5)
        {
            truck.GetComponent<Renderer>().material.mainTexture = greenT;
        }
    }
}
