using UnityEngine;

public class ObjectsDrop : MonoBehaviour {

	/// <summary>
	/// Static, so any dropped object touching Ground fails the whole mission.
	/// </summary>
	public static bool MissionFailedbool;

	// Use this for initialization
	void Start () {
		MissionFailedbool = false;


	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision other) {
		if (other.gameObject.tag == "Ground") {
						MissionFailedbool = true;
		}
		
	}
}
