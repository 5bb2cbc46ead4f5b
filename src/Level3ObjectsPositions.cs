/*
 * Moves two cages onto their marker objects' positions and rotations when the ObjectPos preference
 * is 1. It then freezes their Rigidbodies and clears the preference, so this runs once per
 * request.
 */
using UnityEngine;

public class Level3ObjectsPositions : MonoBehaviour
{

    public GameObject Cage1;
    public GameObject Cage2;


    public GameObject Cage1Pos;
    public GameObject Cage2Pos;
    

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("ObjectPos") == 1)
        {
            Cage1.transform.position = Cage1Pos.transform.position;
            Cage1.transform.rotation = Cage1Pos.transform.rotation;

            Cage2.transform.position = Cage2Pos.transform.position;
            Cage2.transform.rotation = Cage2Pos.transform.rotation;

            Cage1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Cage2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            // One second later StopFreeze clears every constraint and hands both cages back to
            // physics. Invoke looks that method up by name, so the string must match it.
            Invoke("StopFreeze",1f);
            PlayerPrefs.SetInt("ObjectPos", 0);
        }
    }
    void StopFreeze()
    {
        Cage1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Cage2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

    }
}
