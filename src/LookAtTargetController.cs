/*
 * Turns this object toward Target each LateUpdate, either easing toward it or snapping to it.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour
{
	public Transform Target;
	public bool smooth=true;
    public float damping = 6f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if ( Target != null)
		{

			if (smooth) {
                Quaternion Rotation = Quaternion.LookRotation (Target.position - transform.position);
                // With damping 6 at 60 fps, t is 0.1, so each frame covers a tenth of the
                // remaining angle.
                transform.rotation = Quaternion.Slerp (transform.rotation, Rotation, Time.deltaTime * damping);
			} else {
				transform.LookAt (Target);
			}
		}
	}
}
