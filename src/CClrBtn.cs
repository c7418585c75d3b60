/*
 * Tints one image; assigning PlayerColor stores the colour settings and applies their Primary
 * colour straight away.
 */
using UnityEngine;
using UnityEngine.UI; 

public class CClrBtn : CWizComponent
{
    [Required]
    public Image ColorizeSprite; 

    SoColorSettingsDef mPlayerSettings; 
    public SoColorSettingsDef PlayerColor { 
        get { return mPlayerSettings; } 
        set { 
            mPlayerSettings = value;
            SetColor(mPlayerSettings.Primary);  
        }
    }

    public void SetColor(Color inColor){
        ColorizeSprite.color = inColor; 
    }
}
