/*
 * Presents a discovered tech using a template chosen by discovery type. The title, description and
 * background come from the template, and the image, name and text come from the tech. The tech is
 * unlocked for the screen player only when the dialog closes successfully.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro; 
using DG.Tweening;

public class CDiscoveryDlg : CWizUIScreen
{
    public enum DiscoveryType
    {
        Ruins,
        Lab
    }

    [System.Serializable]
    public class DiscoveryTemplate 
    {
        public string title; 
        public string description; 
        public Sprite background; 
    }

    public TextMeshProUGUI Title; 
    public TextMeshProUGUI Description; 
    public Image Background; 
    public Image TechImage;
    public TextMeshProUGUI TechName; 
    public TextMeshProUGUI TechDescription;
    CTech mTechRef; 
    
    public DiscoveryTemplate[] Templates;

    public void Activate(CTech inTech, DiscoveryType inType)
    {
        mTechRef = inTech; 
        // The enum value indexes Templates directly, so the array order must match the enum: Ruins
        // at 0, Lab at 1.
        DiscoveryTemplate template = Templates[(int)inType];
        Title.text = template.title; 
        Description.text = template.description; 
        Background.sprite = template.background; 
        TechImage.sprite = inTech.ShipUpgradeSprite; 
        TechName.text = mTechRef.Name; 
        TechDescription.text = mTechRef.Description; 

        // All fields are filled before activation, so they are already set if the screen opens.
        if(!tryActivate())
            return; 
    }

    public void Deactivate()
    {
        if(!tryDeactivate())
            return; 

        // Unlocks the tech stored by Activate, and only after the close is accepted.
        Globals.ScreenPlayer.UnlockTech(mTechRef);
    }
}
