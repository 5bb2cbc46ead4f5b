/*
 * Counts this object's collisions with Ground-tagged objects, per instance, and prints the running
 * count after every collision, whether it was with Ground or not.
 */
using UnityEngine;

public class CornDrop : MonoBehaviour {
    int CornDropCounter;

	void Start ()
    {
        CornDropCounter = 0;
	
	}
	
	
	void Update ()
    {
       
        
	}
    void OnCollisionEnter (Collision other)
    {
        if (other.gameObject.tag == "Ground")
        {
            CornDropCounter++;
            
        }
        print("Counter:    " + CornDropCounter);

            
    }
}
