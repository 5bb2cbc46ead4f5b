using UnityEngine;

public class CornDrop : MonoBehaviour {
    int ConrDropCounter;

	void Start ()
    {
        ConrDropCounter = 0;
	
	}
	
	
	void Update ()
    {
       
        
	}
    void OnCollisionEnter (Collision other)
    {
        // This prints the count from before the current collision is added.
        print("Counter:    " + ConrDropCounter);
        if (other.gameObject.tag == "Ground")
        {
            ConrDropCounter++;
            
        }

            
    }
}
