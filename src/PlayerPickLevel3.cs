/*
 * Runs a three-stage delivery from one button, with Counter as the stage: 1 at the pump, 2 at the
 * food bar, 3 at the final drop, and 4 once done. Only triggers tagged "Dist1" set inTrigger. Each
 * stage clears inTrigger after its click, so the next stage waits for a fresh entry. Stages 1 and
 * 2 switch to a cutscene camera and schedule a callback by method name, 3.5 seconds later, that
 * restores MainCam. Collisions with "AICar" objects are counted, and the mission fails from the
 * eighth one.
 */
using UnityEngine;

public class PlayerPickLevel3 : MonoBehaviour {

	public Camera MainCam;
	public AudioClip Pickup_sound;
	private bool inTrigger;
	public GameObject DestinationPoint01,OilFillCharcater,PatrolPumpFuelTanker;
	public Camera PatrolPumpCam1;
	public GameObject FueltruckAnimPos,FueltruckAnimFalsePos,FoodBarDriver,DestinationPoint02;
	public Camera FoodbarCam;
	public GameObject Traffic3;

	private int CrashCounter;
	/// <summary>
	/// The field is public, so a value set in the inspector replaces the default of 1 and picks the
	/// starting stage.
	/// </summary>
	public int Counter=1;

	public static bool Missionbool;
	public GameObject RecivedChar1,RecivedChar2,MissionEndAnimations,DestinationPoint,FueltruckPos,PlayertruckPos, PatrolPipes;
	public GUISkin guiSkin;
	public static bool MissionFailedbool;
	
	public GameObject FireworkPrefab;
	public GameObject FireworkPoint;
	public AudioClip FireworkSound;

	// Use this for initialization
	void Start () {
		Missionbool = false;
		DestinationPoint01.SetActive(true);
		MissionFailedbool = false;
		Traffic3.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other){
		
			   if (other.gameObject.tag == "SideCollider") {
				MissionFailedbool = true;
		}
		if (other.gameObject.tag == "Dist1") {
			inTrigger = true;		
				}
	}
	
	void OnTriggerExit(Collider other){

		if (other.gameObject.tag == "Dist1") {
			inTrigger = false;	
		}
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "AICar") {
				CrashCounter ++ ;
		}
	}
	// Update is called once per frame
	void Update () {
		// This is checked every frame. The eighth "AICar" hit makes CrashCounter 8, and the next
		// Update sets MissionFailedbool, which hides every stage button.
		if (CrashCounter >= 8) {
			MissionFailedbool = true ;
				}
	
	}

	void OnGUI(){

		if (!MissionFailedbool && !Missionbool) {
			if (Counter == 1) {
							if (inTrigger) {
										if (GUI.Button (new Rect (0.34f * Screen.width, 0.33f * Screen.height, 0.31f * Screen.width, 0.08f * Screen.height), string.Empty, guiSkin.customStyles [(int)Buttons.Button01])) {
											PlayertruckPos.transform.position = FueltruckAnimPos.transform.position;
											PlayertruckPos.transform.rotation = FueltruckAnimPos.transform.rotation;
											Destroy(DestinationPoint01.gameObject);

												PatrolPumpCam1.enabled = true;
												MainCam.enabled = false;
												OilFillCharcater.SetActive (true);
												PatrolPumpFuelTanker.SetActive (true);
												inTrigger = false;
												Counter = 2;
												// Invoke finds the method by name, so renaming
												// PatrolPump1AnimFalse without updating this string
												// means the camera is never restored.
												Invoke ("PatrolPump1AnimFalse", 3.5f);
										
										DestinationPoint02.SetActive(true);
										
										// Each finished stage advances the shared static
										// ArrowPointerDestroy.arrowcounter.
										ArrowPointerDestroy.arrowcounter ++ ;
										}
								}
						} else if (Counter == 2) {
						
								if (inTrigger) {
										if (GUI.Button (new Rect (0.34f * Screen.width, 0.33f * Screen.height, 0.31f * Screen.width, 0.08f * Screen.height), string.Empty, guiSkin.customStyles [(int)Buttons.Button01])) {

												Destroy(DestinationPoint02.gameObject);

												FoodbarCam.enabled = true;
												MainCam.enabled = false;
												FoodBarDriver.SetActive (true);
												inTrigger = false;
												Invoke ("FoodbarAnimFalse", 3.5f);
										DestinationPoint.SetActive(true);
										// Traffic3, disabled in Start, is switched on only for the
										// last leg.
										Traffic3.SetActive(true);
										ArrowPointerDestroy.arrowcounter ++ ;
												Counter = 3;

										}
								}

				} else if (Counter == 3) { 
				if (inTrigger) {
					if (GUI.Button (new Rect (0.34f * Screen.width , 0.33f * Screen.height , 0.31f * Screen.width , 0.08f * Screen.height) , string.Empty, guiSkin.customStyles [(int)Buttons.Button01])) {
						PlayertruckPos.transform.position = FueltruckPos.transform.position ;
						PlayertruckPos.transform.rotation = FueltruckPos.transform.rotation ;
						Missionbool = true;
						GameObject firework = (GameObject)Instantiate (FireworkPrefab,FireworkPoint.transform.position, FireworkPoint.transform.rotation);
							if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(FireworkSound, 1.0f); }

						Destroy(DestinationPoint.gameObject);
						
						RecivedChar1.SetActive(true);
						RecivedChar2.SetActive(true);
						MissionEndAnimations.SetActive(true);
						PatrolPipes.SetActive (true);
						Destroy (firework, 5.5f);
						// Counter 4 matches no branch, so no further button is drawn.
						Counter = 4;
						
						
						
					}
						}

					}
			}
	}
	/// <summary>
	/// Moves the truck from the animation pose to FueltruckAnimFalsePos, hides the pump characters
	/// and hands the view back to MainCam.
	/// </summary>
	void PatrolPump1AnimFalse(){
		PlayertruckPos.transform.position = FueltruckAnimFalsePos.transform.position;
				PlayertruckPos.transform.rotation = FueltruckAnimFalsePos.transform.rotation;
				OilFillCharcater.SetActive (false);
				PatrolPumpFuelTanker.SetActive (false);
				PatrolPumpCam1.enabled = false;
				MainCam.enabled = true;

	}
	void FoodbarAnimFalse(){
		FoodbarCam.enabled = false;
		MainCam.enabled = true;
		FoodBarDriver.SetActive (false);
	}

}
