/*
 * Runs a timed intro: two characters, the driver and one of two trucks are shown at start. At 8.5
 * seconds all of them are hidden while the car camera and UI replace the animation camera.
 * Character2 is destroyed at 20.5 seconds and this object at 22.5 seconds.
 */
using UnityEngine;

public class Level4CamAnimations : MonoBehaviour
{
    public Camera AnimationCam;
    public Camera CarCam;

    public GameObject UICam;
    public static bool CarCambool;

    public GameObject Character1;
    public GameObject Character2;
    public GameObject BlueTruck;
    public GameObject RedTruck;
    public GameObject DriverCharacter;

	// Use this for initialization
	void Start ()
    {
        Character1.SetActive(true);
        DriverCharacter.SetActive(true);
        Character2.SetActive(true);

        // A Trucktype of 0, which is also what an unset key returns, shows the blue truck; any
        // other value shows the red one.
        if (PlayerPrefs.GetInt("Trucktype") == 0)
        {
            BlueTruck.SetActive(true);
            RedTruck.SetActive(false);
        }
        else
        {
            RedTruck.SetActive(true);
            BlueTruck.SetActive(false);
        }

        CarCambool = false;
        Invoke("ObjectsTrue", 8.5f);
        Invoke("ObjectsDestroy", 20.5f);
        Invoke("ObjectsthisDestroy", 22.5f);

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void ObjectsTrue()
    {
        Character1.SetActive(false);
        Character2.SetActive(false);
        BlueTruck.SetActive(false);
        RedTruck.SetActive(false);
        DriverCharacter.SetActive(false);
        CarCambool = true;
        AnimationCam.enabled = false;
        CarCam.enabled = true;
        UICam.SetActive(true);
    }

    void ObjectsDestroy()
    {
        Destroy(Character2.gameObject);
    }
    void ObjectsthisDestroy()
    {
        Destroy(this.gameObject);
    }

}
