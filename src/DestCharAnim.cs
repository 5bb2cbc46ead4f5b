/*
 * Walks this character toward Target1 at speed, turning on yaw only and playing the looping Walk
 * clip. On arrival it stops and plays the looping Idle clip.
 */
using UnityEngine;

public class DestCharAnim : MonoBehaviour
{


	public Transform Target1;
	public float speed;
	int counter;
	public AnimationClip Walk;
	public AnimationClip Idle;

	public Transform model;

	Transform _me;

	void Start ()
	{
		counter = 1;

		if (!_me) 
			_me = transform;

		model.GetComponent<Animation>()[Walk.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[Idle.name].wrapMode = WrapMode.Loop;


		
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
					model.GetComponent<Animation>().Play(Walk.name);

		}

		// Exact equality is reached because MoveTowards lands on the target once a step covers the
		// remaining distance. After that it holds every frame, so Idle is played on each Update.
		if (transform.position == Target1.position) 
		{
			
			
			counter = 2; 
			
			model.GetComponent<Animation>().Play(Idle.name);
			
			
			
			
			
		}
	}

}
