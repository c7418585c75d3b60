/*
 * Plays a fill wipe on this object's Image. The fill grows to full over half of TransitionTime,
 * and the queued objects are switched on or off while the screen is covered. The full cover then
 * holds for PauseTime, after which the fill shrinks back and the object disables itself.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CStarmapTransition : MonoBehaviour 
{

	public float TransitionTime = 1.0f;
    public float PauseTime = 0.1f;

    private float mCurrentTime;

    private float mPauseTime;
    private bool InTransition;

	private List<GameObject>		mToActivate = new List<GameObject>();
	private List<GameObject>		mToDeactivate = new List<GameObject>();
	private Image					mImage;

	// Use this for initialization
	void Start () 
	{
		mImage = GetComponent<Image>();
	}

	// Update is called once per frame
	void Update () 
	{
	    if (!InTransition)
	    {
	        return;
	    }

	    if (mPauseTime > 0.0f)
	    {
	        mPauseTime -= Time.deltaTime;
	        return;
	    }

	    float halftransition = TransitionTime * 0.5f;

	    if (mCurrentTime <= halftransition)
	    {
	        mCurrentTime += Time.deltaTime;
	        // With TransitionTime 1.0 the half is 0.5, so at 0.25 s the fill is 0.5; once time
	        // passes 0.5 the swap runs.
	        mImage.fillAmount = Mathf.Min(mCurrentTime / (halftransition));

	        if (mCurrentTime > halftransition)
	        {
	            HandleTransitionInDone();
	        }
	    }
	    else
	    {

	        mCurrentTime += Time.deltaTime;
	        mImage.fillAmount = Mathf.Max(0.0f, (TransitionTime - mCurrentTime) / halftransition);

	        if (mCurrentTime > TransitionTime)
	        {

	            HandleTransitionOutDone();
	        }
	    }
	}

	/// <summary>
	/// Keeps the given lists by reference, and a null argument leaves the previous list in place.
	/// The transition ends by deactivating this object, so it must be active again for Update to
	/// run.
	/// </summary>
	public void StartTransition(List<GameObject> inActivate, List<GameObject> inDeactivate )
	{
		if (inActivate != null)
		{
			mToActivate = inActivate;
		}

		if (inDeactivate != null)
		{
			mToDeactivate = inDeactivate;
		}

	    this.mCurrentTime = 0.0f;
        this.InTransition = true;
	}

	public void HandleTransitionOutDone()
	{
		InTransition = false;
		// These are the caller's lists, so clearing them empties them for the caller too.
		mToActivate.Clear();
		mToDeactivate.Clear();
        this.gameObject.SetActive(false);
	}

	public void HandleTransitionInDone()
	{
        // Starting the pause here makes Update hold the full cover before the shrink begins.
        mPauseTime = PauseTime;
		foreach (GameObject target in mToActivate)
		{
			target.SetActive(true);
		}
		foreach (GameObject target in mToDeactivate)
		{
			target.SetActive(false);
		}
	}
}
