using UnityEngine;

public class CowPushAnimations : MonoBehaviour
{

	public Transform Target1;
	public float speed;
	int counter;

	Transform _me;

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
			// Keeps only yaw so the cow stays upright while moving.
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

		}

		// Once the cow reaches the target, counter 2 stops all movement and turning for good.
		if (transform.position == Target1.position) 
		{


			counter = 2; 

			

						
						

		}
	}

}
