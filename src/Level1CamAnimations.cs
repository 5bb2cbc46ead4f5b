/*
 * Plays the level's opening scene. The intro characters show first; at 8.5 seconds ObjectsTrue
 * swaps the characters, switches to the car camera and UI camera, and raises CarCambool.
 * Character2 is destroyed at 20.5 seconds and this object at 22.5 seconds.
 */
using UnityEngine;

public class Level1CamAnimations : MonoBehaviour {
	public Camera AnimationCam;
	public Camera CarCam; 
	public GameObject UICam;
	public static bool CarCambool;
	public GameObject Character1;
	public GameObject Character2;
	public GameObject DriverCharacter;
	// Use this for initialization
	void Start () {
		Character1.SetActive(true);
		DriverCharacter.SetActive(true);
		Character2.SetActive(false);
		CarCambool=false;
		Invoke ("ObjectsTrue",8.5f);
		Invoke ("ObjectsDestroy",20.5f);
		Invoke ("ObjectsthisDestroy",22.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void ObjectsTrue(){
		Character1.SetActive(false);
		Character2.SetActive(true);
		DriverCharacter.SetActive(false);
		CarCambool=true;
		AnimationCam.enabled=false;
		CarCam.enabled=true;
		UICam.SetActive(true);
	}
	void ObjectsDestroy(){
		Destroy (Character2.gameObject);
	}
	void ObjectsthisDestroy(){
		Destroy (gameObject);
	}
}
