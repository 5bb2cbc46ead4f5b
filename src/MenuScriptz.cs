/*
 * Draws the main menu with Unity's immediate-mode GUI, switching between a main panel, a
 * level-selection panel and an exit confirmation. isMainMenu and isLevelSelection pick which panel
 * OnGUI draws. isQuit is toggled by Escape in Update and replaces both panels with the exit dialog
 * until it is cleared. Sound and music settings are kept in PlayerPrefs as the strings "True" and
 * "False", and every click sound checks "Sound Status" first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuScriptz : MonoBehaviour {

	/// <summary>
	/// Only one of isMainMenu and isLevelSelection is true at a time, because each button that sets
	/// one clears the other. isQuit is separate and takes priority over both.
	/// </summary>
	bool isMainMenu, isLevelSelection, isQuit;
	public GUISkin mySkin;
	public AudioClip btn_click;
	private AudioSource[] allAudioSources;
	public GameObject musicOff;				//Play Off Sound Image 
	

	void Awake()
	{

		//Collect All Audio Sources From Scene 
		
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		
	}

	void Start () {


		// Any stored value other than "False", including a key that was never set, is rewritten as
		// "True", so sound starts out on.
		if(PlayerPrefs.GetString("Sound Status") == "False")  
		{
			
			PlayerPrefs.SetString("Sound Status","False");
			PlayerPrefs.Save();
			
		}
		else   
		{
			
			PlayerPrefs.SetString("Sound Status","True");
			PlayerPrefs.Save();
		}

		isMainMenu = true;
		isLevelSelection = false;
	
	}
	
	void Update () {
	   if(Input.GetKeyDown(KeyCode.Escape)){

					// Escape toggles the flag, so a second press closes the dialog just as the No
					// button does.
					isQuit = !isQuit;
					if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }

		}
	}

	void OnGUI () {

		GUI.skin = mySkin;

		// Font sizes follow screen width with integer division. At 1920 pixels wide the normal
		// style gets 1920/38 = 50 and the score style gets 1920/18 = 106. They are recomputed on
		// every OnGUI call, so a resize takes effect at once.
		mySkin.customStyles [(int)Font_Size.Normal].fontSize = Screen.width / 38;
		mySkin.customStyles [(int)Font_Size.Score].fontSize = Screen.width / 18;

		// While the exit dialog is up, neither menu panel is drawn, so their buttons cannot be
		// clicked.
		if(!isQuit){

		if(isLevelSelection){
				// All rects are fractions of the screen. On a 1280×720 screen this panel is 0.5 ×
				// 1280 = 640 pixels wide and 720 tall.
				GUI.Box(new Rect(0f*Screen.width,0f*Screen.height,0.5f*Screen.width,1f*Screen.height),string.Empty,mySkin.customStyles[(int)Panels.LevelPanel]);
				
				if(GUI.Button(new Rect(0.04f*Screen.width,0.49f*Screen.height,0.10f*Screen.width,0.07f*Screen.height),string.Empty,mySkin.customStyles[(int)Buttons.btn_Level1])){
					// StartCoroutine runs Load up to its first yield immediately, so the activity
					// indicator starts before the scene at build index 1 begins loading.
					StartCoroutine(Load());
					Application.LoadLevel(1);
				}
				
				if(GUI.Button(new Rect(0.04f*Screen.width,0.68f*Screen.height,0.12f*Screen.width,0.06f*Screen.height),string.Empty,mySkin.customStyles[(int)Buttons.btn_Back])){
					
					isLevelSelection= false;
					isMainMenu = true;	
					if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
				
				}

		}
		// A Play click here sets isLevelSelection after the block above has already run, so the
		// level panel first appears on the next OnGUI pass.
		if(isMainMenu){
				GUI.Box(new Rect(0f*Screen.width,0f*Screen.height,Screen.width,Screen.height),string.Empty,mySkin.customStyles[(int)Panels.MenuPanel]);
				
			if(GUI.Button(new Rect(0.08f*Screen.width,0.505f*Screen.height,0.14f*Screen.width,0.09f*Screen.height),string.Empty,mySkin.customStyles[(int)Buttons.btn_Play]))
			{
				isLevelSelection= true;
				isMainMenu = false;
				if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
			}
			if(GUI.Button(new Rect(0.08f*Screen.width,0.62f*Screen.height,0.14f*Screen.width,0.09f*Screen.height),string.Empty,mySkin.customStyles[(int)Buttons.btn_Support]))
			{
				// The Support and More buttons open the same store link.
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Publisher&hl=en");
				if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
			}
			if(GUI.Button(new Rect(0.08f*Screen.width,0.74f*Screen.height,0.14f*Screen.width,0.09f*Screen.height),string.Empty,mySkin.customStyles[(int)Buttons.btn_More])){
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Publisher&hl=en");
				if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
			}
				// Only the exact string "True" shows the music-on button. Anything else, including
				// an unset key, shows the off button. Each click writes the opposite value and
				// shows or hides the musicOff image to match.
				if(PlayerPrefs.GetString("Music On") == "True"){
					if(GUI.Button(new Rect(0.04f*Screen.width,0.49f*Screen.height,0.157f*Screen.width,0.07f*Screen.height),string.Empty, mySkin.customStyles[(int)Buttons.btn_MusicOn])){
						PlayerPrefs.SetString("Music On","False");
						musicOff.SetActive(true);
						if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
					}
				}
				else{
					if(GUI.Button(new Rect(0.04f*Screen.width,0.49f*Screen.height,0.17f*Screen.width,0.07f*Screen.height),string.Empty, mySkin.customStyles[(int)Buttons.btn_Music])){
						PlayerPrefs.SetString("Music On","True");
						musicOff.SetActive(false);
						if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
					}
				}
				if(PlayerPrefs.GetString("Sound Status") == "True"){
					if(GUI.Button(new Rect(0.04f*Screen.width,0.585f*Screen.height,0.157f*Screen.width,0.07f*Screen.height),string.Empty, mySkin.customStyles[(int)Buttons.btn_SoundOn])){
						PlayerPrefs.SetString("Sound Status","False");
						if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
					}
				}
				else{
					if(GUI.Button(new Rect(0.04f*Screen.width,0.585f*Screen.height,0.17f*Screen.width,0.07f*Screen.height),string.Empty, mySkin.customStyles[(int)Buttons.btn_Sound])){
						PlayerPrefs.SetString("Sound Status","True");
						if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
					}
				}
		}
				
		 }
		else {
			// The exit dialog reuses the level panel's style and its left-half placement.
			GUI.Box(new Rect(0f*Screen.width,0f*Screen.height,0.5f*Screen.width,1f*Screen.height),string.Empty,mySkin.customStyles[(int)Panels.LevelPanel]);
			
			GUI.Label(new Rect(0.12f*Screen.width,0.205f*Screen.height,0.2f*Screen.width,0.2f*Screen.height),"Do You Want To Exit ?",mySkin.customStyles[(int)Font_Size.Normal]);
			
			if(GUI.Button(new Rect(0.04f*Screen.width,0.50f*Screen.height,0.08f*Screen.width,0.05f*Screen.height),string.Empty,mySkin.customStyles[(int)Buttons.btn_Yes])){
				
				Application.Quit();
				if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
				
			}
			
			if(GUI.Button(new Rect(0.05f*Screen.width,0.59f*Screen.height,0.06f*Screen.width,0.05f*Screen.height),string.Empty,mySkin.customStyles[(int)Buttons.btn_No])){
				
				isQuit = false;
				if(PlayerPrefs.GetString("Sound Status")=="True"){ GetComponent<AudioSource>().PlayOneShot(btn_click, 20.0f); }
				
			}
		}
		

	}




	/// <summary>
	/// Sets the Android activity indicator to the inversed large style and starts it, then yields a
	/// zero-second wait.
	/// </summary>
	IEnumerator Load(){
		
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator ();
		
		yield return new WaitForSeconds (0); 
		

	}
	
}
