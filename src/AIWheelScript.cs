/*
 * Makes a wheel mesh follow a WheelCollider. Each frame it spins the mesh about local x by the
 * collider's rpm and sets its local yaw from the steer angle. A raycast-based method can also
 * place the wheel at the collider's contact point or at full suspension droop.
 */
using UnityEngine;

public class AIWheelScript : MonoBehaviour
{
    public WheelCollider mywheelCollider;
    public Rigidbody truck;

    // Use this for initialization
    void Start()
    {   
	
	}
	
	// Update is called once per frame
	void Update()
	{
        wheelRotation();
    }
    void wheelRotation()
    {
        // rpm/60*360 gives degrees per second, and multiplying by deltaTime gives this frame's
        // turn; for example, 120 rpm at 0.02 s per frame turns 14.4°.
        transform.Rotate(mywheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);

        Vector3 localAngle = transform.localEulerAngles;
        localAngle.y = mywheelCollider.steerAngle - transform.localEulerAngles.z;

        transform.localEulerAngles = localAngle;
    }
    void wheelPosition()
    {
        RaycastHit hit;

        Vector3 wheelPos;

        if (Physics.Raycast(mywheelCollider.transform.position, -mywheelCollider.transform.up, out hit, mywheelCollider.radius + mywheelCollider.suspensionDistance))
        {
            wheelPos = hit.point + mywheelCollider.transform.up * mywheelCollider.radius;
        }
        else
        {
            wheelPos = mywheelCollider.transform.position - mywheelCollider.transform.up * mywheelCollider.suspensionDistance;
        }
        transform.position = wheelPos;
    }
}
