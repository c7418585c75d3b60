/*
 * Holds the parts of one starmap mission button and drives how it looks. Hovering sets the
 * animator's hovered flag. SetEnabled fades the button and blocks input through its canvas group.
 * SetComplete shows the skull and disables the button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class CStarmapButton : MonoBehaviour 
{
	public Image Icon, Lock, Skull, Notice;
	public GameObject Highlight, DifficultyStar, StarLayout;
	public TextMeshProUGUI Name;

	public CStarmapMission Mission;

	public string MissionID;
	public int ReqProgress;
	public CRaceDef ReqEmpire;
	public CanvasGroup	Group;

	public void HandleMouseEnter()
	{
		GetComponent<Animator>().SetBool("hovered", true);
	}

	public void HandleMouseExit()
	{
		GetComponent<Animator>().SetBool("hovered", false);
	}

	public void SetEnabled(bool inEnabled)
	{
		Group.alpha = inEnabled ? 1.0f : 0.5f;
		Group.interactable = inEnabled;
		Group.blocksRaycasts = inEnabled;
	}

	public void SetComplete(bool inComplete)
	{
		Skull.gameObject.SetActive(inComplete);

		// A completed button stays visible at half alpha but no longer takes clicks.
		SetEnabled(!inComplete);
	}

}
