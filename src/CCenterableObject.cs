/*
 * Tweens an object between its remembered local position and a fixed centre point at (0,100,0),
 * taking one second each way.
 */
using UnityEngine;
using DG.Tweening; 

public class CCenterableObject : MonoBehaviour
{
    bool mAnimToCenter; 
    Vector3 mHomePos;

	public void SetAnimToCenter(bool inVal)
    {
        // Repeating the current value is ignored, so the stored home position is not overwritten
        // by the centre point.
        if(mAnimToCenter == inVal)
            return;
        
        mAnimToCenter = inVal;
        if(inVal)
            mHomePos = transform.localPosition;
        transform.DOLocalMove(inVal ? new Vector3(0,100,0) : mHomePos, 1.0f);  
    }


}
