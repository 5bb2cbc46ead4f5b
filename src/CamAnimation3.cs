/*
 * Each frame slerps this object's rotation toward a fixed Euler orientation, covering
 * smooth×deltaTime of the remaining gap.
 */
using UnityEngine;

public class CamAnimation3 : MonoBehaviour
{
	public float smooth = 2f;

	void Start ()
	{
	}
	
	void Update ()
	{
		Quaternion rot = Quaternion.Euler (-747.1116f, 69.80035f,  -4.47937f);
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime* smooth);
	
	}

}
