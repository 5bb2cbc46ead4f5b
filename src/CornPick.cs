using UnityEngine;

public class CornPick : MonoBehaviour {
    bool inTrigger;
    public GUISkin mySkin;
    bool ObjectiveBool = true;

	void Start ()
    {
        ObjectiveBool = true;
        // The objective label shows for 10.6 seconds until ObjectivesFun hides it.
        Invoke("ObjectivesFun", 10.6f);
	}

	
    void OnTriggerEnter(Collider other)
    {
        inTrigger = true;//when player enters the trigger it will set flag to true
        if (other.gameObject.tag == "Corn")
        {
            // Any Corn-tagged collider that enters is removed along with its whole object.
            Destroy(other.gameObject);//pick up corn

            inTrigger = false;//flag to check the trigger status will be set to false
            
        }
        
    }
    void OnTriggerExit(Collider other)
    {
        inTrigger = false;// will set the trigger flag to false when the player comes outside the trigger
    }
    void ObjectivesFun()
    {
        ObjectiveBool = false;
    }
	// Update is called once per frame
	void Update ()
    {

	
	}
    void OnGUI()
    {
        // The style list needs at least 24 entries. Font size scales with screen width: 1080 px
        // gives 60.
        mySkin.customStyles[23].fontSize = Screen.width / 18;
        if (ObjectiveBool)
        {
            GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.205f, Screen.width * 0.2f, Screen.height * 0.2f), "Cultivate the Corn Crops", mySkin.customStyles[23]);
            

        }

    }
}
