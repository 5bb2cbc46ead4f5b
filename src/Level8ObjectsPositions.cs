/*
 * Resets thirteen fruit objects to the positions and rotations of thirteen matching marker objects
 * whenever the ObjectPos preference reads 1. Fruit N always pairs with FruitNPos, so adding a
 * fruit needs a new pair of fields plus a line in each of the three blocks below. After the move
 * every fruit's Rigidbody is frozen on all axes. StopFreeze, scheduled one second later through
 * Invoke, then removes every constraint so physics takes over again. The flag is set back to 0,
 * which limits each request to a single reset.
 */
using UnityEngine;

public class Level8ObjectsPositions : MonoBehaviour
{
    /// <summary>
    /// These are the objects that get moved; each needs a Rigidbody, since both Update and
    /// StopFreeze fetch one from every fruit.
    /// </summary>
    public GameObject Fruit1;
    public GameObject Fruit2;
    public GameObject Fruit3;
    public GameObject Fruit4;
    public GameObject Fruit5;
    public GameObject Fruit6;
    public GameObject Fruit7;
    public GameObject Fruit8;
    public GameObject Fruit9;
    public GameObject Fruit10;
    public GameObject Fruit11;
    public GameObject Fruit12;
    public GameObject Fruit13;


    /// <summary>
    /// Marker objects whose world transforms are the reset targets; only their position and
    /// rotation are read.
    /// </summary>
    public GameObject Fruit1Pos;
    public GameObject Fruit2Pos;
    public GameObject Fruit3Pos;
    public GameObject Fruit4Pos;
    public GameObject Fruit5Pos;
    public GameObject Fruit6Pos;
    public GameObject Fruit7Pos;
    public GameObject Fruit8Pos;
    public GameObject Fruit9Pos;
    public GameObject Fruit10Pos;
    public GameObject Fruit11Pos;
    public GameObject Fruit12Pos;
    public GameObject Fruit13Pos;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // PlayerPrefs is read every frame, and an unset key returns 0, so this block stays idle
        // until some code stores 1.
        if (PlayerPrefs.GetInt("ObjectPos") == 1)
        {
            // Position and rotation are both copied, so a fruit that rolled or flipped is fully
            // restored, not just moved back.
            Fruit1.transform.position = Fruit1Pos.transform.position;
            Fruit1.transform.rotation = Fruit1Pos.transform.rotation;

            Fruit2.transform.position = Fruit2Pos.transform.position;
            Fruit2.transform.rotation = Fruit2Pos.transform.rotation;

            Fruit3.transform.position = Fruit3Pos.transform.position;
            Fruit3.transform.rotation = Fruit3Pos.transform.rotation;


            Fruit4.transform.position = Fruit4Pos.transform.position;
            Fruit4.transform.rotation = Fruit4Pos.transform.rotation;


            Fruit5.transform.position = Fruit5Pos.transform.position;
            Fruit5.transform.rotation = Fruit5Pos.transform.rotation;

            Fruit6.transform.position = Fruit6Pos.transform.position;
            Fruit6.transform.rotation = Fruit6Pos.transform.rotation;

            Fruit7.transform.position = Fruit7Pos.transform.position;
            Fruit7.transform.rotation = Fruit7Pos.transform.rotation;

            Fruit8.transform.position = Fruit8Pos.transform.position;
            Fruit8.transform.rotation = Fruit8Pos.transform.rotation;

            Fruit9.transform.position = Fruit9Pos.transform.position;
            Fruit9.transform.rotation = Fruit9Pos.transform.rotation;

            Fruit10.transform.position = Fruit10Pos.transform.position;
            Fruit10.transform.rotation = Fruit10Pos.transform.rotation;

            Fruit11.transform.position = Fruit11Pos.transform.position;
            Fruit11.transform.rotation = Fruit11Pos.transform.rotation;

            Fruit12.transform.position = Fruit12Pos.transform.position;
            Fruit12.transform.rotation = Fruit12Pos.transform.rotation;

            Fruit13.transform.position = Fruit13Pos.transform.position;
            Fruit13.transform.rotation = Fruit13Pos.transform.rotation;

            // Freezing all axes holds each fruit still for the next second, so gravity and
            // contacts cannot shift it off its restored spot.
            Fruit1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit3.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit4.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit5.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit6.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit7.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit8.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit9.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit10.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit11.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit12.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Fruit13.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            // The delay is one second of scaled game time. If ObjectPos is set again before it
            // runs, a second freeze and call are queued, and the earlier call still releases the
            // fruit. For example, requests at 0 s and 0.5 s release the fruit at 1 s, only half a
            // second after the second snap.
            Invoke("StopFreeze", 1f);

            // Resetting the flag in the same frame keeps the snap from repeating on every later
            // Update.
            PlayerPrefs.SetInt("ObjectPos", 0);
        }
    }
    /// <summary>
    /// This sets constraints to None rather than restoring earlier ones, so any constraints a fruit
    /// had before the reset are lost.
    /// </summary>
    void StopFreeze()
    {
        Fruit1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit3.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit4.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit5.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit6.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit7.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit8.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit9.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit10.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit11.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit12.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Fruit13.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }
}
