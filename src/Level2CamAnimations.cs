/*
 * Plays a timed intro in which the animation characters, driver and pipes are shown at start. At
 * 8.5 seconds they are swapped for Character2, the car camera and the UI. Character2 is destroyed
 * at 20.5 seconds and this controller's own object at 21.5 seconds.
 */
using UnityEngine;

public class Level2CamAnimations : MonoBehaviour
{
    public Camera AnimationCam;
    public Camera CarCam;

    public GameObject UICam;
    /// <summary>
    /// Because this is static, other scripts can read it without a reference: it is false during
    /// the intro and true once the car camera takes over.
    /// </summary>
    public static bool CarCambool;

    public GameObject Character1;
    public GameObject Character2;

    public GameObject DriverCharacter;
    public GameObject Pipes;

	// Use this for initialization
	void Start ()
    {
        Character1.SetActive(true);
        DriverCharacter.SetActive(true);
        Pipes.SetActive(true);

        Character2.SetActive(false);

        CarCambool = false;
        Invoke("ObjectsTrue", 8.5f);
        Invoke("ObjectsDestroy", 20.5f);
        Invoke("ObjectsthisDestroy", 21.5f);

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void ObjectsTrue()
    {

        Pipes.SetActive(false);

        Character1.SetActive(false);
        DriverCharacter.SetActive(false);
        Character2.SetActive(true);
       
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
