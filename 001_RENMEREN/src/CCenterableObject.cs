using UnityEngine;
using DG.Tweening; 

public class CCenterableObject : MonoBehaviour
{
    bool mAnimToCenter; 

	public void SetAnimToCenter(bool inVal)
    {
        // A request for the state already held does nothing.
        if(mAnimToCenter == inVal)
            return;
        
        transform.DOLocalMove(new Vector3(0,100,0), 1.0f);  
    }


}
