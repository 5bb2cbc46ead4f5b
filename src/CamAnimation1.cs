/*
 * Moves this object toward Target1 at speed while turning to face it on yaw only. Once it arrives,
 * it stops moving and eases its rotation toward a fixed orientation.
 */
using UnityEngine;

public class CamAnimation1 : MonoBehaviour
{
	public Transform Target1;
	public float speed;
	int counter;
	Transform _me;


	public float smooth = 2f;

	void Start ()
	{
		counter = 1;

		if (!_me) 
			_me = transform;
	
	}
	

	void Update ()
	{

		if (counter == 1) 
		{

			float step = speed* Time.deltaTime; 
			transform.position = Vector3.MoveTowards (transform.position, Target1.position, step);

			// On the frame it lands there is no direction left to face, so it keeps its heading.
			if (Target1.position != _me.position)
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target1.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

		}

		// Stays true every frame after arrival, since nothing moves the object again, so the slerp
		// keeps closing in.
		if (transform.position == Target1.position) {


			 Quaternion rot = Quaternion.Euler (-14.20061f, 274.9356f,  3.888397f);
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime* smooth);
			counter = 2;

			
		} 
	}

}
