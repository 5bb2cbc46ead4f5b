/*
 * Stores Trucktype in PlayerPrefs every frame: 0 while BlueTruck is active in the hierarchy,
 * otherwise 1.
 */
using UnityEngine;

public class BlueandRedTruck : MonoBehaviour {
	public GameObject BlueTruck;
	

	void Start () {
	
	}
	

	void Update () {
		if (BlueTruck.activeInHierarchy) 
		{
			PlayerPrefs.SetInt ("Trucktype", 0);
		} else 
		{
			PlayerPrefs.SetInt ("Trucktype", 1);
		}
	}
}
