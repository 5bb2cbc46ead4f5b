using UnityEngine;

public class CowPos : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		// After one second the object snaps to this fixed local-space position.
		Invoke("StopFreeze", 1.0f);
	}

	// Update is called once per frame
	void Update () 
	{

	}
	void StopFreeze()
	{
		gameObject.transform.position = new Vector3(0.071f,1.48f,-1.309f);
	}
}
