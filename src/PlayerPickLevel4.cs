/*
 * Uses the same single-button mission flow as the second level, and also chooses which finished
 * truck to show. Start looks up PlayertruckPos by the "Player" tag, replacing any object assigned
 * in the inspector. It also resets the static flags, which keep their values across scene loads.
 */
using UnityEngine;

public class PlayerPickLevel4 : MonoBehaviour {

	public AudioClip Pickup_sound;
	public static bool inTrigger;
	public static bool Missionbool;
	public GameObject RecivedChar1,RecivedChar2,MissionEndAnimations,DestinationPoint,FueltruckPos,PlayertruckPos ,BlueTruck,RedTruck;
	public static bool MissionFailedbool;
	public GUISkin guiSkin;
	
	public GameObject FireworkPrefab;
	public GameObject FireworkPoint;
	public AudioClip FireworkSound;

	// Use this for initialization
	void Start () {
		Missionbool = false;
		MissionFailedbool = false;
		PlayertruckPos = GameObject.FindWithTag("Player");
		inTrigger = false ;
	}
	
	void OnTriggerEnter(Collider other){
		
		inTrigger = true;
		// A "SideCollider" trigger also sets inTrigger, but the failure flag keeps the button
		// hidden.
		if (other.gameObject.tag == "SideCollider") {
			MissionFailedbool = true;
		}
		
	}
	
	void OnTriggerExit(Collider other){
		
		inTrigger = false;
		
	}

	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){
		if (!MissionFailedbool && inTrigger && !Missionbool) {
			if (GUI.Button (new Rect (0.34f * Screen.width , 0.33f * Screen.height , 0.31f * Screen.width , 0.08f * Screen.height) , string.Empty, guiSkin.customStyles [(int)Buttons.Button01])) {
				PlayertruckPos.transform.position = FueltruckPos.transform.position ;
				PlayertruckPos.transform.rotation = FueltruckPos.transform.rotation ;
				// Freezing every axis keeps the snapped truck from being moved by physics after
				// the mission ends.
				PlayertruckPos.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				Missionbool = true;

				GameObject firework = (GameObject)Instantiate (FireworkPrefab,FireworkPoint.transform.position, FireworkPoint.transform.rotation);
				if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(FireworkSound, 1.0f); }

				Destroy(DestinationPoint.gameObject);

				RecivedChar1.SetActive(true);
				RecivedChar2.SetActive(true);
				MissionEndAnimations.SetActive(true);

                // PlayerPrefs.GetInt returns 0 for a missing key, so an unset "Trucktype" shows
                // the blue truck. Any nonzero value shows the red one.
                if (PlayerPrefs.GetInt("Trucktype") == 0) {
						BlueTruck.SetActive(true);
						RedTruck.SetActive(false);
				} else {
					RedTruck.SetActive(true);
					BlueTruck.SetActive(false);
				}

				inTrigger = false ;
				Destroy (firework, 5.5f);




			}
		}
	}
}
