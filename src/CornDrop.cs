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
        if (other.gameObject.tag == "Ground")
        {
            ConrDropCounter++;
            
        }
        print("Counter:    " + ConrDropCounter);

            
    }
}
