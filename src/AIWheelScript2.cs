/*
 * Each frame spins a wheel mesh by its WheelCollider's rpm, sets its yaw from the steer angle, and
 * then moves it to where the suspension puts the wheel.
 */
using UnityEngine;

public class AIWheelScript2 : MonoBehaviour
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
        wheelPosition();
    }
    void wheelRotation()
    {
        transform.Rotate(mywheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);

        Vector3 localAngle = transform.localEulerAngles;
        localAngle.y = mywheelCollider.steerAngle - transform.localEulerAngles.z;

        transform.localEulerAngles = localAngle;
    }
    void wheelPosition()
    {
        RaycastHit hit;

        Vector3 wheelPos;

        // Casts down from the collider over radius plus suspension travel. A hit puts the wheel
        // centre one radius above the ground; a miss hangs it a full suspensionDistance below the
        // collider.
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
