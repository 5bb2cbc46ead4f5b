/*
 * Shows a timed prompt to turn on the headlights, visible from 9.5 to 16.6 seconds after start,
 * and draws the headlight toggle button. The toggle appears only while
 * GameManagerzz.MobileControlCounter is 1. It flips the static RCCCarControllerV2.headLightsOn,
 * using style 22 when the lights are on and 21 when they are off.
 */
using UnityEngine;
public class HeadLights : MonoBehaviour {
	public GUISkin guiSkin;
	// Use this for initialization
	void Start () {
		Invoke ("BoolTextOn",9.5f);
		Invoke ("ObjectivesFun",16.6f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	bool ObjectiveBool;
	void OnGUI () {
		guiSkin.customStyles[23].fontSize = Screen.width/18;
		if(ObjectiveBool==true){
			GUI.Label (new Rect(Screen.width * 0.22f, Screen.height * 0.205f, Screen.width * 0.2f, Screen.height * 0.2f), "Turn On Your Headlights", guiSkin.customStyles[23]);
		}
		if(GameManagerzz.MobileControlCounter ==1){
		if(RCCCarControllerV2.headLightsOn){
			if(GUI.Button (new Rect(Screen.width * 0.01f, Screen.height * 0.26f, Screen.width * 0.09f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[22])){
					RCCCarControllerV2.headLightsOn=false;
				}	
			}
		else{
				if(GUI.Button (new Rect(Screen.width * 0.01f, Screen.height * 0.26f, Screen.width * 0.09f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[21])){
					RCCCarControllerV2.headLightsOn=true;
				}	
			}
		}
	}
	
	void BoolTextOn(){
		ObjectiveBool = true;
	}
	void ObjectivesFun(){
		ObjectiveBool = false;
	}
}
