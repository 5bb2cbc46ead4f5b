using UnityEngine;

/// <summary>
/// A sheep that walks to Target1 once HornTrigger sets the shared counter to 1; hitting the player
/// fails the mission.
/// </summary>
public class HornSheep : MonoBehaviour {
	public Transform Target1;
	public float speed;
	/// <summary>
	/// Static shared by all sheep: 0 idle, 1 walking, 2 arrived, 3 hit.
	/// </summary>
	public static int counter;
	
	public AnimationClip Run;
	public AnimationClip Idle;
	public AnimationClip Death;
	public Transform model;
	Transform _me;
	public  static bool MissionFailedbool;
	
	
	void Start () {
		counter=0;
		if(!_me){
			_me = transform;
		}
		model.GetComponent<Animation>()[Run.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[Idle.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[Death.name].wrapMode = WrapMode.Once;
		MissionFailedbool =false;
		
	}
	void Update () {
		
		if(counter==1){
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, Target1.position, step);
			// Turns toward the target and keeps only yaw so the sheep stays upright.
			// On the frame it lands there is no direction left to face, so it keeps its heading.
			if (Target1.position != _me.position)
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target1.position - _me.position), Time.deltaTime * 9.0f);
			_me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
			model.GetComponent<Animation>().Play(Run.name);
		}
		
		// Exact equality works because MoveTowards lands exactly on the target. A hit sheep (3) stays
		// hit, so its Death clip is not replaced by Idle.
		if(counter!=3 && transform.position== Target1.position){
			counter=2;
		}
		if(counter==0){
			
			model.GetComponent<Animation>().Play(Idle.name);
		}
		if(counter==2){
			
			model.GetComponent<Animation>().Play(Idle.name);
		}
	}
	
	void OnCollisionEnter(Collision other) {
		if(other.gameObject.tag =="Player"){
			counter =3;
			
			model.GetComponent<Animation>().Play(Death.name);
			MissionFailedbool =true;
		}
	}
	
	
	
	
}
