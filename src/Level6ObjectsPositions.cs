/*
 * Places four sheep on their marker objects whenever the shared ObjectPos preference equals 1,
 * copying each marker's world position and rotation. The flag is reset to 0 in the same frame, so
 * one request produces one snap even though Update checks it every frame. All four Rigidbodies are
 * fully frozen, and StopFreeze, invoked one second later, removes every constraint.
 */
using UnityEngine;

public class Level6ObjectsPositions : MonoBehaviour
{
    public GameObject Sheep1;
    public GameObject Sheep2;
    public GameObject Sheep3;
    public GameObject Sheep4;


    public GameObject Sheep1Pos;
    public GameObject Sheep2Pos;
    public GameObject Sheep3Pos;
    public GameObject Sheep4Pos;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("ObjectPos") == 1)
        {
            Sheep1.transform.position = Sheep1Pos.transform.position;
            Sheep1.transform.rotation = Sheep1Pos.transform.rotation;

            Sheep2.transform.position = Sheep2Pos.transform.position;
            Sheep2.transform.rotation = Sheep2Pos.transform.rotation;

            Sheep3.transform.position = Sheep3Pos.transform.position;
            Sheep3.transform.rotation = Sheep3Pos.transform.rotation;


            Sheep4.transform.position = Sheep4Pos.transform.position;
            Sheep4.transform.rotation = Sheep4Pos.transform.rotation;

            // Freezing after the teleport keeps gravity and collisions from moving the sheep
            // during that first second.
            Sheep1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Sheep2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Sheep3.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Sheep4.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Invoke("StopFreeze", 1f);

            // Clearing the flag here stops the teleport from repeating on every later frame.
            PlayerPrefs.SetInt("ObjectPos", 0);
        }
    }
    void StopFreeze()
    {
        Sheep1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Sheep2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Sheep3.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Sheep4.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        
    }
}
