/*
 * Marks the mission done once levela's hierarchy holds exactly 25 BoxColliders. It then spawns one
 * firework that lasts 5.5 seconds, with an optional sound.
 */
using UnityEngine;

public class CornLevelClear : MonoBehaviour
{

	public static bool Missionbool;
	public GameObject levela;
	public GameObject FireworkPrefab;
	public GameObject FireworkPoint;
	public AudioClip FireworkSound;
	bool Fireworksbool = true;



	void Start ()
	{
		Missionbool = false;
		
	}
	

	void Update ()
	{
		
		if( levela.GetComponentsInChildren<BoxCollider>().Length == 25) 
		{
			Missionbool = true; 
			// Missionbool is reassigned every frame the count holds, but this flag lets the
			// firework fire only once.
			if (Fireworksbool) {
				
				GameObject firework = (GameObject)Instantiate (FireworkPrefab, FireworkPoint.transform.position, FireworkPoint.transform.rotation);
				if (PlayerPrefs.GetString("Sound Status") == "True") { GetComponent<AudioSource> ().PlayOneShot (FireworkSound, 1f); }

				Destroy (firework, 5.5f);
				Fireworksbool = false;
			}
		}
	}

}
