/*
 * Eases the rotation toward a fixed orientation each frame; with smooth at 2 and 50 fps it covers
 * 4% of the gap per frame.
 */
using UnityEngine;

public class CamAnimation4 : MonoBehaviour
{
	public float smooth = 2f;

	void Start ()
	{
	}
	
	void Update ()
	{
		Quaternion rot = Quaternion.Euler (8.806091f, 171.9293f,  -0.000213623f);
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime* smooth);
	
	}

}
