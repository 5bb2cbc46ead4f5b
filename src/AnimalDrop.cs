/*
 * Plays the animal's sound every 8 seconds and reacts to its landing. Touching a Ground-tagged
 * object sets the shared MissionFailedbool and plays the die clip; any other collision plays the
 * looping idle clip. Start resets the flag.
 */
using UnityEngine;

public class AnimalDrop : MonoBehaviour {

    /// <summary>
    /// Static, so every AnimalDrop shares it, and one animal hitting the ground sets it for all of
    /// them.
    /// </summary>
    public static bool MissionFailedbool;
    public AnimationClip DieAnimations;
    public AnimationClip IdleAnimations;
    public Transform model;
    public AudioClip Aimal_sound;
    private float nextSoundTime;
    private float timeBetweenSounds = 8;
   



	void Start () {
        MissionFailedbool = false;
        // The die clip plays once and stops, while the idle clip repeats.
        model.GetComponent<Animation>()[DieAnimations.name].wrapMode = WrapMode.Once;
        model.GetComponent<Animation>()[IdleAnimations.name].wrapMode = WrapMode.Loop;
	}
	
	
	void Update () {

        // nextSoundTime starts at 0, so the sound plays on the first frame and then every 8
        // seconds.
        if (nextSoundTime <= Time.time)
        {
            AnimalSound();
            nextSoundTime = Time.time + timeBetweenSounds;
        }
	
        
	}
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Ground")
        {
            MissionFailedbool = true;
            model.GetComponent<Animation>().Play(DieAnimations.name);
        }
        else
        {
            model.GetComponent<Animation>().Play(IdleAnimations.name);
        }



    }
    void AnimalSound()
    {
        GetComponent<AudioSource>().PlayOneShot(Aimal_sound, 1f);
    }
}
