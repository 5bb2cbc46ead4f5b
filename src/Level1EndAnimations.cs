/*
 * On start, switches to the animation camera and hides the car camera, the UI camera and every
 * driving control and gauge object. Nothing in this class turns them back on.
 */
using UnityEngine;

public class Level1EndAnimations : MonoBehaviour {
	public Camera AnimationCam;
	public Camera CarCam; 
	public GameObject Gas;
	public GameObject Brake;
	public GameObject Right;
	public GameObject Left;
	public GameObject Handbrake; 
	public GameObject KMH; 
	public GameObject RPM; 
	public GameObject UICam; 
	
	// Use this for initialization
	void Start () {
		AnimationCam.enabled=true;
		CarCam.enabled=false;
		UICam.SetActive(false);
		Gas.SetActive(false);
		Brake.SetActive(false);
		Right.SetActive(false);
		Left.SetActive(false);
		Handbrake.SetActive(false);
		KMH.SetActive(false);
		RPM.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
