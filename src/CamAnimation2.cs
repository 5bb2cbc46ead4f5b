/*
 * Each frame eases this object's rotation toward one fixed orientation; smooth sets how fast it
 * closes in.
 */
using UnityEngine;

public class CamAnimation2 : MonoBehaviour
{
	public float smooth = 2f;

	void Start ()
	{
	}
	
	void Update ()
	{
		Quaternion rot = Quaternion.Euler (-14.20061f, 274.9356f,  3.888397f);
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime* smooth);
	
	}

}
