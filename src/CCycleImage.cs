/*
 * Steps an image through a sprite array, moving to the next sprite once the time gathered exceeds
 * CycleTime and wrapping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CCycleImage : MonoBehaviour
{
    public Image TargetImage; 
    public float CycleTime;
    public Sprite[] Sprites; 

    int mSpriteIndex; 

    float mCurrTime; 

    void Update()
    {
        mCurrTime += Time.deltaTime; 
        if(mCurrTime > CycleTime){
            mSpriteIndex = (mSpriteIndex + 1) % Sprites.Length; 
            TargetImage.sprite = Sprites[mSpriteIndex]; 
            // The timer is reset to zero instead of having CycleTime subtracted, so time left over
            // from the frame is dropped.
            mCurrTime = 0;
        }
    }
}
