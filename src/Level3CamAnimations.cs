/*
 * Runs the intro: character, pipes and patrol start visible, and after 8.5 seconds ObjectsTrue
 * hides them, switches from the animation camera to the car camera and UI, and sets the static
 * CarCambool. The controller's object destroys itself at 21.5 seconds.
 */
using UnityEngine;

public class Level3CamAnimations : MonoBehaviour
{
    public Camera AnimationCam;
    public Camera CarCam;

    public GameObject UICam;
    public static bool CarCambool;

    public GameObject Character1;
    public GameObject Pipes;
    public GameObject Patrol;

	// Use this for initialization
	void Start ()
    {
        Character1.SetActive(true);
        Pipes.SetActive(true);
        Patrol.SetActive(true);

        CarCambool = false;
        Invoke("ObjectsTrue", 8.5f);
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
        Patrol.SetActive(false);
        CarCambool = true;
        AnimationCam.enabled = false;
        CarCam.enabled = true;
        UICam.SetActive(true);
    }
    void ObjectsthisDestroy()
    {
       Destroy(this.gameObject);
    }

}
