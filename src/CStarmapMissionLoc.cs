/*
 * Opens or closes a mission location's doors through the door animator's open flag, and shows or
 * hides the sheen along with them.
 */
using UnityEngine;
using UnityEngine.UI;

public class CStarmapMissionLoc : MonoBehaviour 
{
	public CStarmapMissionDoor Door;
	public Image Sheen;
	public Animator SheenAnim;
	public float SheenOffset = 1.0f;

	public void DoorsOpen(bool inOpen)
	{
		if (Door != null)
		{
			Door.AsAnimator.SetBool("open", inOpen);
		}

		SheenActive(inOpen);
	}

	public void SheenActive(bool inActive)
	{
		if (Sheen != null)
		{
			Sheen.gameObject.SetActive(inActive);

			if (inActive && SheenAnim != null)
			{
				// Restarts the sheen idle state on layer 0 at normalized time SheenOffset.
				SheenAnim.Play("MissionSheen_Idle", 0, SheenOffset);


			}
		}
	}

}
