/*
 * Sounds a horn when the player touches HornTex or presses H, but only once the controls are on.
 * Inside a HornPlace trigger, the horn also starts the sheep 3.5 seconds later and hands control
 * to the PlayerPickLevel2 script. Entering a SideCollider raises the static failure flag that
 * GameManagerzz polls.
 */
using UnityEngine;

public class HornTrigger : MonoBehaviour {

	public AudioClip HornSound;
	public GUITexture HornTex;
	bool Hornbool;
	bool Trigger;
	public PlayerPickLevel2 Pickscript;
	public GameObject HornPoint;
	public static bool MissionFailedbool;
	// Use this for initialization
	void Start () {
		// With zero position and scale, the GUITexture's pixelInset alone sets its screen
		// rectangle, and Update sizes that rectangle each frame.
		HornTex.transform.position = new Vector3(0, 0, 0);
		HornTex.transform.localScale = new Vector3(0, 0, 0);
		MissionFailedbool=false;
	}
	void OnTriggerEnter(Collider col){
		Trigger=true;
		if(col.gameObject.tag =="HornPlace"){
		Hornbool=true;
		}
		if(col.gameObject.tag=="SideCollider"){
					MissionFailedbool=true;
				}
	}
	void OnTriggerExit(Collider other){
		
		Trigger=false;
		// Leaving any trigger enables the pick script 15.5 seconds later, even if the horn was
		// never sounded.
		Invoke ("EnablePickScript",15.5f);
		
	}
	// Update is called once per frame
	void Update () {
		if(GameManagerzz.MobileControlCounter==1){
			for(int i = 0; i < Input.touchCount; ++i){
				// Only the first frame of a touch counts, tested against the texture's screen
				// rectangle.
				if(Input.GetTouch(i).phase==TouchPhase.Began && HornTex.HitTest(Input.GetTouch(i).position)){
					GetComponent<AudioSource>().PlayOneShot(HornSound,1.0f);
					if(Hornbool==true){
						// Setting HornSheep.counter to 1 makes HornSheep.Update move the sheep
						// toward its target.
						Invoke ("SheepCounter",3.5f);
						Pickscript.enabled=true;
						PlayerPickLevel2.inTrigger=false;
						if(HornPoint!=null){
							Destroy(HornPoint.gameObject);	
						}
						Trigger = false;
						
					}
				}
			}
			// GetKeyDown fires once a press, so the sound and Invoke play once however long it is held.
			if(Input.GetKeyDown (KeyCode.H)){
				GetComponent<AudioSource>().PlayOneShot(HornSound,1.0f);
				if(Hornbool==true){
					Invoke ("SheepCounter",3.5f);
					Pickscript.enabled=true;
					PlayerPickLevel2.inTrigger=false;
					if(HornPoint!=null){
						Destroy(HornPoint.gameObject);	
					}
					Trigger = false;
					
				}
			}
			HornTex.pixelInset = new Rect (Screen.height * 0.01f, Screen.height * 0.5f, Screen.width * 0.09f, Screen.height * 0.1f);
		}
	}
	
	void EnablePickScript(){
		if(HornPoint!=null){
			Destroy(HornPoint.gameObject);	
		}
		Pickscript.enabled=true;
		
	}
	void SheepCounter(){
		HornSheep.counter=1;
	}
}
