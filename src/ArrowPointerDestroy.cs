/*
 * Counts hits on ArrowPoint-tagged objects in a static counter that ArrowPointer reads, and
 * destroys each object hit.
 */
using UnityEngine;

public class ArrowPointerDestroy : MonoBehaviour {


	public static int arrowcounter;


	void Start ()
	{
		arrowcounter = 0;
	
	}
	

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "ArrowPoint") 
		{
			arrowcounter++;
			Destroy (col.gameObject);
			
		}
	}
}
