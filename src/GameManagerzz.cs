/*
 * Runs one driving level's countdown clock, its failure and checkpoint flow, its on-screen driving
 * buttons and its pause, level-clear and failure panels. Start resets shared state and turns the
 * controls on 8.5 seconds in. Update then counts the timer down and polls the static Missionbool
 * and MissionFailedbool flags that other scripts raise, turning them into LevelClear,
 * MissionFailed or a checkpoint revive offer. OnGUI reads those fields on every GUI pass to pick
 * what to draw. Its buttons clear the flags, reload scenes or move the player back to the reset
 * point. MobileControlCounter and isPause are static and are read by other scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class GameManagerzz : MonoBehaviour {
	public GameObject PlayerPos;
	public GameObject CameraPos;
	public GameObject PlayerResetPoint;
	/// <summary>
	/// Counts checkpoint revivals. When it reaches 3, Update turns checkpoints off, so any later
	/// failure goes straight to MissionFailed.
	/// </summary>
	int CheckPointCounter;
	/// <summary>
	/// Set when a failure happens while a checkpoint is active. While MissionFailed is false, it
	/// shows the revive panel.
	/// </summary>
	public bool isCheckPoint;
	public bool SavemeBool;
	/// <summary>
	/// Scaled seconds since the revive offer appeared. At 7.5 the offer lapses into a full failure.
	/// </summary>
	float savemeTime;
	public GUISkin guiSkin;
	public AudioClip btn_click;
	bool MissionAccomplished;
	bool MissionFailed;
	public static bool isPause;
	bool LevelClear;
	/// <summary>
	/// Set to 1 while the driving controls and the countdown are live, and 0 otherwise. The
	/// headlight and horn scripts use the same gate.
	/// </summary>
	public static int MobileControlCounter;
	public float timer;
	/// <summary>
	/// When the player revives at a checkpoint, the countdown restarts at this value.
	/// </summary>
	public float SaveContinueTime;
	string textTime;
	int minutes;
	int seconds;
	int fraction;
	bool CheckpointTextBool = true;
	/// <summary>
	/// One-shot latches, so that OnGUI sets the "UnityAd" pref only once per panel even though it
	/// runs many times.
	/// </summary>
	bool LevelClearAD = true;
	bool GameoverAd = true;
	
	
	void Start () {
		// Time scale and listener pause outlast a scene load, and the panels here change both, so
		// a fresh level resets them.
		AudioListener.pause = false;
		savemeTime = 0;
		Time.timeScale=1;
		MissionAccomplished=false;
		isPause=false;
		PlayerPrefs.SetInt("Next",0);
		LevelClear =false;
		MissionFailed=false;
		MobileControlCounter=0;
		// The controls and the countdown stay off for the first 8.5 seconds.
		Invoke ("MobileControlsTrue",8.5f);
		PlayerPrefs.SetInt ("NextLevel",0);
		minutes = 0;
		seconds = 0;
		fraction = 0;
		
		
	}
	

	void Update () {
		if(SavemeBool==true){
			savemeTime+=Time.deltaTime;
			// Time.deltaTime is zero while timeScale is 0, so the revive window also stops while
			// the game is paused.
			if(savemeTime>7.5f){
				MissionFailedFun();
			}
		}
		// After three revivals the checkpoint flag is forced off, which sends failures to the else
		// branch below.
		if(CheckPointCounter==3){
			CheckPoint.checkpointbool=false;
		}

		if(MobileControlCounter==1){
			if(LevelClear==false){
				timer -= Time.deltaTime;
				
			}
			// The timer is clamped at zero so the clock shows 00:00:00, and running out counts as
			// a failure.
			if(timer<=0){
				MissionFailed=true;
				timer=0;
			}
			// Worked example: with timer 83.456, (int)timer is 83, giving 83/60 = 1 minute and
			// 83%60 = 23 seconds. (int)8345.6 is 8345, and 8345%100 gives 45 hundredths, so the
			// display reads 01:23:45.
			minutes = (int) timer / 60;
			seconds = (int) timer % 60;
			fraction = (int) (timer * 100) % 100;
		}
		// Any of the five level-clear flags ends the level. Setting the counter to 0 also stops
		// the countdown above.
		if(PlayerPick.Missionbool ==true || PlayerPickLevel2.Missionbool ==true ||PlayerPickLevel3.Missionbool ==true ||PlayerPickLevel4.Missionbool ==true ||CornLevelClear.Missionbool ==true ){
			LevelClear =true;
			MobileControlCounter=0;
		}
		// With a checkpoint active, a raised failure flag starts the revive window instead of
		// failing. The flags stay raised until OnGUI clears them, so this runs again every frame
		// until then.
		if(CheckPoint.checkpointbool==true){
			if(ObjectsDrop.MissionFailedbool ==true ||AnimalDrop.MissionFailedbool ==true || SheepHornTrigger.MissionFailedbool ==true ||HornTrigger.MissionFailedbool ==true ||PlayerPickLevel2.MissionFailedbool ==true ||PlayerPick.MissionFailedbool ==true ||PlayerPickLevel3.MissionFailedbool ==true ||PlayerPickLevel4.MissionFailedbool ==true ||HornSheep.MissionFailedbool ==true ){
				isCheckPoint=true;
				SavemeBool=true;
			}
			
		}else{
			
			if(ObjectsDrop.MissionFailedbool ==true ||AnimalDrop.MissionFailedbool ==true || SheepHornTrigger.MissionFailedbool ==true ||HornTrigger.MissionFailedbool ==true ||PlayerPickLevel2.MissionFailedbool ==true ||PlayerPick.MissionFailedbool ==true ||PlayerPickLevel3.MissionFailedbool ==true ||PlayerPickLevel4.MissionFailedbool ==true ||HornSheep.MissionFailedbool ==true ){
				MissionFailed=true;
			}
		}
	}
	void MobileControlsTrue(){
		MobileControlCounter=1;
	}
	/// <summary>
	/// Ends the revive window. The revive panel requires MissionFailed to be false, so the failure
	/// panel replaces it.
	/// </summary>
	void MissionFailedFun(){
		MissionFailed=true;
		isCheckPoint =false;
		
	}
	
	void OnGUI () {
		GUI.skin =guiSkin;
		// Font sizes follow the screen width with integer division. For example, a 1280-pixel-wide
		// screen gives 1280/22 = 58 and 1280/18 = 71.
		guiSkin.customStyles[9].fontSize = Screen.width/22;
		guiSkin.customStyles[17].fontSize = Screen.width/22;
		guiSkin.customStyles[23].fontSize = Screen.width/18;
		
		// A single button cycles RCCCarControllerV2.ControlCounter through 1, 2 and 3, each with
		// its own style. Pressing it at 3 gives 4, which wraps back to 1. It is drawn only while
		// the value is 1 to 3.
		if(MobileControlCounter==1){
			if(RCCCarControllerV2.ControlCounter==1){
				if(GUI.Button (new Rect(Screen.width * 0.88f, Screen.height * 0.3f, Screen.width * 0.09f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[18])){
					RCCCarControllerV2.ControlCounter++;
					if(RCCCarControllerV2.ControlCounter>=4){
						RCCCarControllerV2.ControlCounter=1;
					}
				}
			}
			else if (RCCCarControllerV2.ControlCounter==2){
				if(GUI.Button (new Rect(Screen.width * 0.88f, Screen.height * 0.3f, Screen.width * 0.09f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[19])){
					RCCCarControllerV2.ControlCounter++;
					if(RCCCarControllerV2.ControlCounter>=4){
						RCCCarControllerV2.ControlCounter=1;
					}
				}
				
			}else if (RCCCarControllerV2.ControlCounter==3){
				if(GUI.Button (new Rect(Screen.width * 0.88f, Screen.height * 0.3f, Screen.width * 0.09f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[20])){
					RCCCarControllerV2.ControlCounter++;
					if(RCCCarControllerV2.ControlCounter>=4){
						RCCCarControllerV2.ControlCounter=1;
					}
				}
				
			}
			// Toggles the forward/reverse flag. The button style shows the current state: 25 when
			// true and 26 when false.
			if(RCCCarControllerV2.FWD_REWBool ==true){
				if(GUI.Button (new Rect(Screen.width * 0.84f, Screen.height * 0.48f, Screen.width * 0.15f, Screen.height * 0.15f),string.Empty, guiSkin.customStyles[25])){
					RCCCarControllerV2.FWD_REWBool =false;
				}
			}
			else{
				
				if(GUI.Button (new Rect(Screen.width * 0.84f, Screen.height * 0.48f, Screen.width * 0.15f, Screen.height * 0.15f),string.Empty, guiSkin.customStyles[26])){
					RCCCarControllerV2.FWD_REWBool=true;
				}	
			}
		}
		// The clock is drawn on every pass. Before the controls switch on, it shows the initial
		// 00:00:00.
		textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
		GUI.Label (new Rect(Screen.width * 0.18f, Screen.height * 0.02f, Screen.width * 0.2f, Screen.height * 0.2f),textTime, guiSkin.customStyles[17]);
		
		// Revive panel. Pressing it moves the player and the camera to the reset point, ends the
		// revive window and restores the timer.
		if(MissionFailed==false && CheckPoint.checkpointbool==true && isCheckPoint==true){
			GUI.Label (new Rect(Screen.width * 0.34f, Screen.height * 0.22f, Screen.width * 0.2f, Screen.height * 0.2f), "Mission Failed", guiSkin.customStyles[23]);
			if(GUI.Button (new Rect(Screen.width * 0.43f, Screen.height * 0.38f, Screen.width * 0.15f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[24])){
				SavemeBool=false;
				savemeTime=0;
				PlayerPos.transform.position = PlayerResetPoint.transform.position;
				PlayerPos.transform.rotation = PlayerResetPoint.transform.rotation;
				CameraPos.transform.position = PlayerResetPoint.transform.position;
				CameraPos.transform.rotation = PlayerResetPoint.transform.rotation;
				PlayerPrefs.SetInt("ObjectPos",1);
				
				isCheckPoint =false;
				
				
				
				
				// Every failure flag must be cleared here. Any flag left raised would start a new
				// revive window on the next Update.
				MissionFailed=false;
				ObjectsDrop.MissionFailedbool =false;
				HornSheep.MissionFailedbool =false;
				AnimalDrop.MissionFailedbool =false;
				HornTrigger.MissionFailedbool =false;
				SheepHornTrigger.MissionFailedbool =false;
				PlayerPickLevel2.MissionFailedbool =false;
				PlayerPick.MissionFailedbool =false;
				PlayerPickLevel3.MissionFailedbool =false;
				PlayerPickLevel4.MissionFailedbool =false;
				
				
				timer=SaveContinueTime;
				// The third revival makes Update disable checkpoints.
				CheckPointCounter++;
			}	
		}
		if(MissionFailed==false && isPause==false){
		// Escape opens the same pause as the button. With timeScale 0 and the counter at 0, the
		// countdown and the driving buttons both stop.
		if(GUI.Button (new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.09f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[8]) || Input.GetKeyDown (KeyCode.Escape)){
					isPause =true;
					AudioListener.pause =true;
					PlayerPrefs.SetInt ("UnityAd",1);
					Time.timeScale=0;
					MobileControlCounter=0;
				}
		}
		// Level-clear panel. It offers a next button, a restart button and a menu button.
		if(isPause==false && MissionFailed==false && LevelClear==true){
			GUI.Box(new Rect(Screen.width * 0.32f, Screen.height * 0.18f, Screen.width * 0.38f, Screen.height * 0.66f),string.Empty, guiSkin.customStyles[3]);
			GUI.Box(new Rect(Screen.width * 0.37f, Screen.height * 0.06f, Screen.width * 0.29f, Screen.height * 0.11f),string.Empty, guiSkin.customStyles[11]);
			if(GUI.Button (new Rect(Screen.width * 0.364f, Screen.height * 0.22f, Screen.width * 0.30f, Screen.height * 0.14f),string.Empty, guiSkin.customStyles[4])){
				Time.timeScale=1;
				PlayerPrefs.SetInt("NextLevel",1);
				// Unlocks the level after the current one by build index. For example, loaded
				// index 3 sets "UnlockedLevel4". Index 0 or any index above 7 unlocks nothing.
				if(Application.loadedLevel==1){
					PlayerPrefs.SetInt("UnlockedLevel2",1);	
				}else if(Application.loadedLevel==2){
					PlayerPrefs.SetInt("UnlockedLevel3",1);
				}else if(Application.loadedLevel==3){
					PlayerPrefs.SetInt("UnlockedLevel4",1);	
				}else if(Application.loadedLevel==4){
					PlayerPrefs.SetInt("UnlockedLevel5",1);
				}else if(Application.loadedLevel==5){
					PlayerPrefs.SetInt("UnlockedLevel6",1);
				}else if(Application.loadedLevel==6){
					PlayerPrefs.SetInt("UnlockedLevel7",1);
				}else if(Application.loadedLevel==7){
					PlayerPrefs.SetInt("UnlockedLevel8",1);
				}
				
				// Load only starts the device activity indicator. The actual scene change is the
				// LoadLevel call that follows it.
				StartCoroutine(Load());
				Application.LoadLevel(0);
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}	
				
			}
			if(GUI.Button (new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.30f, Screen.height * 0.14f),string.Empty, guiSkin.customStyles[7])){
				Time.timeScale=1;
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}
				StartCoroutine(Load());
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if(GUI.Button (new Rect(Screen.width * 0.36f, Screen.height * 0.57f, Screen.width * 0.30f, Screen.height * 0.14f),string.Empty, guiSkin.customStyles[6])){
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}
				Time.timeScale=1;
				StartCoroutine(Load());
				Application.LoadLevel(0);	
			}
			
				
			// This runs on every GUI pass while the panel is up. Clearing the Missionbool flags
			// stops Update from re-asserting the clear, but LevelClear stays true, so the panel
			// remains.
			AudioListener.pause =true;
			MobileControlCounter=0;
			
			PlayerPick.Missionbool =false;
			PlayerPickLevel2.Missionbool =false;
			PlayerPickLevel3.Missionbool =false;
			PlayerPickLevel4.Missionbool =false;
			CornLevelClear.Missionbool =false;
			if(LevelClearAD==true){
				PlayerPrefs.SetInt("UnityAd",1);
				LevelClearAD=false;
			}
			// Time freezes 5.5 seconds of game time after the panel appears. The call is queued
			// again on each pass.
			Invoke ("DelayPaused",5.5f);
		}
		// Pause panel. Resume restores time, audio and controls. Restart reloads the current
		// scene, and the menu button loads scene 0.
		if(MissionFailed==false && isPause==true){
			GUI.Box(new Rect(Screen.width * 0.32f, Screen.height * 0.18f, Screen.width * 0.38f, Screen.height * 0.66f),string.Empty, guiSkin.customStyles[3]);
			GUI.Box(new Rect(Screen.width * 0.42f, Screen.height * 0.06f, Screen.width * 0.16f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[10]);
			if(GUI.Button (new Rect(Screen.width * 0.364f, Screen.height * 0.22f, Screen.width * 0.30f, Screen.height * 0.14f),string.Empty, guiSkin.customStyles[5])){
				Time.timeScale=1;
				AudioListener.pause =false;
				MobileControlCounter=1;
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}
				isPause =false;
			}
			if(GUI.Button (new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.30f, Screen.height * 0.14f),string.Empty, guiSkin.customStyles[7])){
				Time.timeScale=1;
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}
				StartCoroutine(Load());
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if(GUI.Button (new Rect(Screen.width * 0.36f, Screen.height * 0.57f, Screen.width * 0.30f, Screen.height * 0.14f),string.Empty, guiSkin.customStyles[6])){
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}
				Time.timeScale=1;
				AudioListener.pause =false;
				StartCoroutine(Load());
				Application.LoadLevel(0);	
			}	
		}
		// Failure panel. MissionFailed stays true and keeps the panel up, while the flags cleared
		// below stop Update from reporting the failure again.
		if(isPause==false && MissionFailed==true){
			GUI.Box(new Rect(Screen.width * 0.32f, Screen.height * 0.25f, Screen.width * 0.34f, Screen.height * 0.5f),string.Empty, guiSkin.customStyles[2]);
			GUI.Box(new Rect(Screen.width * 0.34f, Screen.height * 0.12f, Screen.width * 0.29f, Screen.height * 0.11f),string.Empty, guiSkin.customStyles[12]);
			if(GUI.Button (new Rect(Screen.width * 0.358f, Screen.height * 0.3f, Screen.width * 0.27f, Screen.height * 0.16f),string.Empty, guiSkin.customStyles[7])){
				Time.timeScale=1;
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}
				StartCoroutine(Load());
				Application.LoadLevel (Application.loadedLevel);
			}
			if(GUI.Button (new Rect(Screen.width * 0.354f, Screen.height * 0.485f, Screen.width * 0.27f, Screen.height * 0.16f),string.Empty, guiSkin.customStyles[6])){
				Time.timeScale=1;
				if(PlayerPrefs.GetString("Sound Status")=="True"){
					GetComponent<AudioSource>().PlayOneShot(btn_click,1.0f);
				}
				StartCoroutine(Load());
				Application.LoadLevel(0);
			}
			
			ObjectsDrop.MissionFailedbool =false;
			HornSheep.MissionFailedbool =false;
			AnimalDrop.MissionFailedbool =false;
			HornTrigger.MissionFailedbool =false;
			SheepHornTrigger.MissionFailedbool =false;
			PlayerPickLevel2.MissionFailedbool =false;
			PlayerPick.MissionFailedbool =false;
			PlayerPickLevel3.MissionFailedbool =false;
			PlayerPickLevel4.MissionFailedbool =false;
			if(GameoverAd==true){
				PlayerPrefs.SetInt("UnityAd",1);
				GameoverAd=false;
			}
			AudioListener.pause =true;
			MobileControlCounter=0;
			Invoke ("DelayPaused",5.5f);
	}

		// The checkpoint label appears while a checkpoint is active. The first scheduled
		// CheckpointTextFalse call, 3.5 seconds after the first display, hides it for good.
		if(CheckPoint.checkpointbool == true && CheckpointTextBool==true){
			 GUI.Label (new Rect(Screen.width * 0.38f, Screen.height * 0.22f, Screen.width * 0.2f, Screen.height * 0.2f), "CheckPoint", guiSkin.customStyles[23]);
			 Invoke ("CheckpointTextFalse",3.5f);
		}
	}
	
	/// <summary>
	/// Freezes the game behind the level-clear and failure panels. The GUI buttons still work.
	/// </summary>
	void DelayPaused(){
		Time.timeScale=0;
		
	}
	
	void CheckpointTextFalse(){
		CheckpointTextBool=false;
	}
	/// <summary>
	/// Shows the large inverted activity spinner on a handheld device, then finishes after a
	/// zero-length wait.
	/// </summary>
	private IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();		
		yield return new WaitForSeconds(0f);
	}
	
	
}
