/*
 * Exposes the two door images and the Animator on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CStarmapMissionDoor : MonoBehaviour 
{
	public Image LeftDoor;
	public Image RightDoor;

	public Animator AsAnimator
	{
		get
		{
			return GetComponent<Animator>();
		}
	}
}
