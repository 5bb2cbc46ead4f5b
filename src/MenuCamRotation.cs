using UnityEngine;

/// <summary>
/// Spins the object about world-up at speed degrees per second.
/// </summary>
public class MenuCamRotation : MonoBehaviour
{
    public float speed;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.Rotate(Vector3.up * speed * Time.deltaTime, Space.World);
	}
}
