using UnityEngine;

public class CarzAi : MonoBehaviour
{
	public Transform[] Target1;
	Transform _me;
	int waypointIndex;
	float speed = 8;

	public GameObject Wheel_RR;
	public GameObject Wheel_RL;  
	public GameObject Wheel_FR;  
	public GameObject Wheel_FL;

	public GameObject CarStartPosCube;
	public GameObject AiCarModel;

	void Start ()
	{
		if (!_me) 
			_me = transform;
		

	}

	void OnTriggerEnter (Collider other)
	{

		// Touching Player or AiCar stops the car. Leaving one of them sets speed back to 8.
		if (other.gameObject.tag == "Player") {
			speed = 0;
		}
		if (other.gameObject.tag == "AiCar") {
			speed = 0;
		}	
		if (other.gameObject.tag == "Waypoint")
		{
			// The index moves on only when a Waypoint trigger is entered, not when the point
			// itself is reached.
			waypointIndex++;
		}			

	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "AiCar")
			speed = 8;
	}
	
	// Update is called once per frame
	void LateUpdate () {
	if (speed > 0) {
		// Checked before indexing so Target1[waypointIndex] stays in range. After the last waypoint,
		// AiCarModel jumps to the start cube and the route restarts at 0.
		if (waypointIndex >= Target1.Length) {
			AiCarModel.transform.position = CarStartPosCube.transform.position;
			AiCarModel.transform.rotation = CarStartPosCube.transform.rotation;
			waypointIndex = 0;
		}
		float step = speed * Time.deltaTime; 
		transform.position = Vector3.MoveTowards (transform.position, Target1 [waypointIndex].position, step);

		// On the waypoint itself there is no direction left to face, so it keeps its heading.
		if (Target1 [waypointIndex].position != _me.position)
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (Target1 [waypointIndex].position - _me.position), Time.deltaTime * 9);
		_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);

		// The wheels spin at 500 degrees per second whatever the speed.
		Wheel_RR.gameObject.transform.Rotate (Time.deltaTime * 500, 0, 0);
		Wheel_RL.gameObject.transform.Rotate (Time.deltaTime * 500, 0, 0);
		Wheel_FR.gameObject.transform.Rotate (Time.deltaTime * 500, 0, 0);
		Wheel_FL.gameObject.transform.Rotate (Time.deltaTime * 500, 0, 0);
		} else 
		{
			Wheel_RR.gameObject.transform.Rotate (0, 0, 0);
			Wheel_RL.gameObject.transform.Rotate (0, 0, 0);
			Wheel_FR.gameObject.transform.Rotate (0, 0, 0);
			Wheel_FL.gameObject.transform.Rotate (0, 0, 0);
		}
	}
}
