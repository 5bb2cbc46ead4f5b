/*
 * Raises the static checkpointbool when this object collides with a Checkpoint-tagged object, then
 * destroys that object. Start clears the flag.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

    public static bool checkpointbool;
	
	void Start () {
        checkpointbool = false;
	
	}
	
	void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Checkpoint")
        {
            checkpointbool = true;
            Destroy(col.gameObject);

        }
    }
}
