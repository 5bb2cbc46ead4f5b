/*
 * Snaps four straw objects onto their matching marker objects whenever the shared ObjectPos
 * preference reads 1, then clears that preference so one request gives one snap. Each straw's
 * Rigidbody is frozen for one second after the move and then released by StopFreeze, which is
 * scheduled through Invoke.
 */
using UnityEngine;

public class Level1ObjectsPositions : MonoBehaviour
{
    public GameObject Straw1;
    public GameObject Straw2;
    public GameObject Straw3;
    public GameObject Straw4;



    public GameObject Straw1Pos;
    public GameObject Straw2Pos;
    public GameObject Straw3Pos;
    public GameObject Straw4Pos;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // GetInt gives 0 for an unset key, so nothing happens until some code stores 1; because
        // the check runs every frame, the snap fires on the first frame after that.
        if (PlayerPrefs.GetInt("ObjectPos") == 1)
        {
            Straw1.transform.position = Straw1Pos.transform.position;
            Straw1.transform.rotation = Straw1Pos.transform.rotation;

            Straw2.transform.position = Straw2Pos.transform.position;
            Straw2.transform.rotation = Straw2Pos.transform.rotation;

            Straw3.transform.position = Straw3Pos.transform.position;
            Straw3.transform.rotation = Straw3Pos.transform.rotation;

            Straw4.transform.position = Straw4Pos.transform.position;
            Straw4.transform.rotation = Straw4Pos.transform.rotation;

            // Freezing all axes stops gravity and contacts from pushing the straws off their new
            // spots during the next second.
            Straw1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Straw2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Straw3.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Straw4.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            // Invoke finds StopFreeze by its name, so renaming that method without changing this
            // string leaves the straws frozen.
            Invoke("StopFreeze", 1f);
            
            PlayerPrefs.SetInt("ObjectPos", 0);
        }
    }
    void StopFreeze()
    {
        Straw1.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Straw2.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Straw3.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Straw4.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }
}
