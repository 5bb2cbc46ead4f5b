/*
 * Shows a single action button while the player is inside a trigger and, when it is pressed, plays
 * the mission-complete sequence. Start resets the static Missionbool and MissionFailedbool flags,
 * because static values outlive a scene reload.
 */
using UnityEngine;

public class PlayerPick : MonoBehaviour {

	public AudioClip Pickup_sound;
	private bool inTrigger;
	public static bool Missionbool;
	public GameObject RecivedChar1,RecivedChar2,MissionEndAnimations,GrassCrats,DestinationPoint;
	public GUISkin guiSkin;
	public static bool MissionFailedbool;

	public GameObject FireworkPrefab;
	public GameObject FireworkPoint;
	public AudioClip FireworkSound;

	// Use this for initialization
	void Start () {
		Missionbool = false;
		MissionFailedbool = false;
	}

	void OnTriggerEnter(Collider other){

		// Any trigger counts here, not only the destination, and entering one also reveals
		// RecivedChar1. A "SideCollider" trigger fails the mission, which hides the button for
		// good.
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

							Missionbool = true ;
							Destroy(RecivedChar1.gameObject);
							Destroy(GrassCrats.gameObject);
							Destroy(DestinationPoint.gameObject);

							RecivedChar2.SetActive(true);
			                             
						GameObject firework = (GameObject)Instantiate (FireworkPrefab,FireworkPoint.transform.position, FireworkPoint.transform.rotation);
							if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(FireworkSound, 1.0f); }
							MissionEndAnimations.SetActive(true);
							inTrigger = false;
							// The firework instance is removed 5.5 seconds after it spawns.
							Destroy (firework, 5.5f);
						}
				}

	}

}
