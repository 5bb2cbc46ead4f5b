/*
 * Uses the same trigger-and-button mission flow as the first level, but completing it snaps the
 * player truck onto FueltruckPos and turns on MilkFlow. Missionbool, MissionFailedbool and
 * inTrigger are all static here, and Start resets all three because statics keep their values
 * across scene loads.
 */
using UnityEngine;

public class PlayerPickLevel2 : MonoBehaviour {
	
	public AudioClip Pickup_sound;
	public static bool inTrigger;
	public static bool Missionbool;
	public GameObject RecivedChar1,RecivedChar2,MissionEndAnimations,MilkFlow,DestinationPoint,FueltruckPos,PlayertruckPos;
	public static bool MissionFailedbool;
	public GUISkin guiSkin;

	public GameObject FireworkPrefab;
	public GameObject FireworkPoint;
	public AudioClip FireworkSound;
	
	// Use this for initialization
	void Start () {
		inTrigger = false ;
		Missionbool = false;
		MissionFailedbool = false;
	}
	void OnTriggerEnter(Collider other){
		
		inTrigger = true;
		if (RecivedChar1 != null) {
						RecivedChar1.SetActive(true);
				}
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
				// FreezeAll stops the Rigidbody from moving or rotating, so physics cannot push
				// the truck off the pose it was just given.
				PlayertruckPos.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				Missionbool = true;
				MilkFlow.SetActive (true); 
                     
				GameObject firework = (GameObject)Instantiate (FireworkPrefab,FireworkPoint.transform.position, FireworkPoint.transform.rotation);
				// The firework sound plays through this object's AudioSource, and only when "Sound
				// Status" is exactly "True".
				if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(FireworkSound, 1.0f); }

				Destroy(DestinationPoint.gameObject);

				RecivedChar2.SetActive(true);
				MissionEndAnimations.SetActive(true);
				inTrigger = false ;
				Destroy (firework, 5.5f);
                



			}
		}
	}
}
