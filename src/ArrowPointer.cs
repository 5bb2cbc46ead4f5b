/*
 * Turns this arrow toward one target chosen by the static ArrowPointerDestroy.arrowcounter, so
 * each counted collision switches it to the next entry of Target. Counter values 0 to 11 each have
 * a branch doing the same work on Target[counter]. With smooth set it slerps toward the look
 * rotation; otherwise it snaps with LookAt. Any other counter value leaves the rotation as it is.
 */
using UnityEngine;
public class ArrowPointer : MonoBehaviour
{
	/// <summary>
	/// Must hold at least arrowcounter+1 entries while the counter is between 0 and 11, or indexing
	/// throws. Only the first 12 entries are ever read.
	/// </summary>
	public Transform[] Target;
	public bool smooth = true;
	/// <summary>
	/// The fraction of the remaining turn made per frame is deltaTime*damping. At 6 and 60 fps that
	/// is 0.1, so each frame closes about a tenth of the gap and the arrow eases in rather than
	/// snapping.
	/// </summary>
	public float damping = 6.0f;
	
	void Start ()
	{
	
	}

	void Update ()
	{
		// The counter is read every frame, so an increment in ArrowPointerDestroy retargets the
		// arrow at the next Update.
		if(ArrowPointerDestroy.arrowcounter == 0)
		{
			// Unity's overloaded == also treats a destroyed target as null, so a missing or
			// destroyed entry leaves the arrow pointing where it was.
			if (Target [0] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [0].position - this.transform.position);
					// Slerps from the current rotation, not the starting one, so the step shrinks
					// each frame and the arrow approaches the target direction with no fixed end
					// time.
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else
				{
					// Faces the target fully in a single frame.
					this.transform.LookAt (Target [0]);
				}
			}

		}
		else if(ArrowPointerDestroy.arrowcounter == 1)
		{
			// Same steps as counter 0, applied to the second target.
			if (Target [1] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [1].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [1]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 2)
		{
			if (Target [2] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [2].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [2]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 3)
		{
			if (Target [3] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [3].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [3]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 4)
		{
			if (Target [4] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [4].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [4]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 5)
		{
			if (Target [5] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [5].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [5]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 6)
		{
			if (Target [6] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [6].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [6]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 7)
		{
			if (Target [7] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [7].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [7]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 8)
		{
			if (Target [8] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [8].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [8]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 9)
		{
			if (Target [9] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [9].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [9]);
				}
			}
		}
		else if(ArrowPointerDestroy.arrowcounter == 10)
		{
			if (Target [10] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [10].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [10]);
				}
			}
		}

		else if(ArrowPointerDestroy.arrowcounter == 11)
		{
			// This is the last branch; once the counter passes 11, no branch matches and the arrow
			// keeps its final rotation.
			if (Target [11] != null) 
			{
				if (smooth) 
				{
					Quaternion lookAtRotation = Quaternion.LookRotation (Target [11].position - this.transform.position);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAtRotation, Time.deltaTime * damping);
				} else 
				{
					this.transform.LookAt (Target [11]);
				}
			}
		}
			
			
			


	}

}
