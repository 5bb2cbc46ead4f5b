/*
 * Snaps the cow onto its marker's position and rotation when ObjectPos is 1, holds it fully frozen
 * for one second, then clears the flag.
 */
using UnityEngine;

public class Level4ObjectsPositions : MonoBehaviour
{
    public GameObject Cow;


    public GameObject CowPos;
  

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("ObjectPos") == 1)
        {
            Cow.transform.position = CowPos.transform.position;
            Cow.transform.rotation = CowPos.transform.rotation;

            Cow.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            Invoke("StopFreeze",1f);
            PlayerPrefs.SetInt("ObjectPos", 0);
        }
    }
    void StopFreeze()
    {
        // The next assignment overwrites this one at once. The cow ends up free to move and turn
        // about Y, but it cannot tip over on X or Z.
        Cow.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        // x and z rotation freeze
        Cow.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
    }

}
