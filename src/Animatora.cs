using UnityEngine;

public class Animatora : MonoBehaviour
{

	public Transform Target1;
	public float speed;
	int counter;

	public AnimationClip Walkcarry;
	public Transform model;

	Transform _me;

	void Start ()
	{
		counter = 1;

		if (!_me) 
			_me = transform;

		model.GetComponent<Animation>()[Walkcarry.name].wrapMode = WrapMode.Loop;


		
	}
	void Update ()
	{


		if (counter == 1) 
		{
			float step = speed* Time.deltaTime; 
			transform.position = Vector3.MoveTowards (transform.position, Target1.position, step);

			// Turns toward the target at rate 9, then drops pitch and roll so the walker stays
			// upright.
			// On the frame it lands there is no direction left to face, so it keeps its heading.
			if (Target1.position != _me.position)
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target1.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
					model.GetComponent<Animation>().Play(Walkcarry.name);

		}

		// MoveTowards lands exactly on the target once within one step, so this becomes true.
		// After that, counter 2 stops all movement.
		if (transform.position == Target1.position) 
		{
			
			
			counter = 2; 
			
			
			
			
			
			
			
		}
	}

}
