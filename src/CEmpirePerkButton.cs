/*
 * Button for an empire that opens and closes a perk panel. Init colours the button from the
 * empire, or hides it when the empire is null. Releasing the pointer flips the animator's show
 * flag, refreshes the perk slots when opening, and plays the open or close sound. Hovering
 * brightens a highlight and swaps the arrow sprite. Perk tooltips appear only while the panel is
 * open, and GetCurrentPerk finds the first empty perk slot.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

public class CEmpirePerkButton : CTyrantButton
{
    public Image Logo;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI PerkLabel;
    public GameObject PerkBar;
    public Image ButtonBack;
    public Image Highlight;
    public Image PerkArrow;
    public Sprite ArrowOnSprite;
    public Sprite ArrowOffSprite;
    public Tooltip PerkTooltip;
    public List<CPerkInfoObject> PerkImages;

    [Header("Sounds")]
    public AudioClip SoundOpen;
    public AudioClip SoundClose;

    public Animator AsAnimator { get { return GetComponent<Animator>(); } }

    //Start
    public void Init(CRaceDef inEmpire)
    {
        // A null empire hides the button and leaves every field as it was.
        if(inEmpire == null)
        {
            gameObject.SetActive(false);
            return;
        }

        ButtonBack.color = inEmpire.GradientColorTop;

        gameObject.SetActive(true);

        Logo.sprite = inEmpire.Icon.sprite;
        Logo.SetNativeSize();

        Name.text = inEmpire.Name;
        // VertexGradient takes top-left, top-right, bottom-left and bottom-right colours, so the
        // text runs from the top colour down to the bottom colour.
        Name.colorGradient = new VertexGradient(inEmpire.GradientColorTop, inEmpire.GradientColorTop, inEmpire.GradientColorBottom, inEmpire.GradientColorBottom);

        PerkLabel.colorGradient = new VertexGradient(inEmpire.GradientColorTop, inEmpire.GradientColorTop, inEmpire.GradientColorBottom, inEmpire.GradientColorBottom);
    }

    //Clicked
    public void TogglePerks()
    {
        // The flag is flipped first and then read back, so isOpen holds the new state.
        AsAnimator.SetBool("show", !AsAnimator.GetBool("show"));
        bool isOpen = AsAnimator.GetBool("show");

        if(isOpen)
        {
            RefreshPerks();
        }

        if(isOpen)
            Globals.AudioMgr.AsAudioSource.PlayOneShot(SoundOpen);
        else
            Globals.AudioMgr.AsAudioSource.PlayOneShot(SoundClose);
    }

    public void RefreshPerks()
    {
        //Clear
        foreach(var x in PerkImages)
        {
            x.SetPerk(null);
        }

        //Set all
        for(int x = 0; x < Globals.Settings.Campaign.CurrentCycle.Perks.Count; x++)
        {
            CEquippableItem perk = Globals.Settings.Campaign.CurrentCycle.Perks[x];
            PerkImages[x].SetPerk(perk);
        }
    }

    /// <summary>
    /// Returns the first slot with no perk, or null when every slot is filled; with perks in slots
    /// 0 and 1, slot 2 is returned.
    /// </summary>
    public CPerkInfoObject GetCurrentPerk()
    {
        CPerkInfoObject returnVal = null;
        foreach(CPerkInfoObject p in PerkImages)
        {
            if(p.Perk != null)
            {
                continue;
            }
            else
            {
                returnVal = p;
                break;
            }
        }

        return returnVal;
    }

    public void SetInteractable(bool inInteractable)
    {
        // Only the back image's raycast target is switched, which decides whether pointer hits
        // register on it.
        ButtonBack.raycastTarget = inInteractable;
    }

    public override void OnPointerUp()
    {
        base.OnPointerUp();
        TogglePerks();
    }

    public override void OnPointerDown()
    {
        base.OnPointerDown();
    }

    public override void OnPointerEnter()
    {
        // Entering sets the highlight to full alpha and exiting sets it back to half.
        SetHighlightAlpha(1f);
        PerkArrow.sprite = ArrowOnSprite;
    }

    public override void OnPointerExit()
    {
        SetHighlightAlpha(0.5f);
        PerkArrow.sprite = ArrowOffSprite;
    }

    void SetHighlightAlpha(float inAlpha)
    {
        Color newColor = Highlight.color;
        newColor.a = inAlpha;
        Highlight.color = newColor;
    }

    //Perks
    public void OnPerkMouseEnter(CPerkInfoObject inPerkInfo)
    {
        // While the panel is closed, perk hovers are ignored and no tooltip is shown.
        if(!AsAnimator.GetBool("show"))
        {
            return;
        }

        string str = string.Empty; 
        PerkTooltip.gameObject.SetActive(true);
        if(inPerkInfo.Perk == null)
        {
            str = "LOCKED\n------------------\nComplete missions to\nunlock perks.";
        }
        else
        {
            str = inPerkInfo.Perk.Name + "\n------------------\n" + inPerkInfo.Perk.Description;
            Debug.Log("Over Perk: " + inPerkInfo.Perk.Name);
        }
        // The tooltip is placed 140 units below the hovered perk.
        PerkTooltip.transform.position = new Vector3(inPerkInfo.transform.position.x, inPerkInfo.transform.position.y - 140, 0f);
        PerkTooltip.SetText(str);
    }

    public void OnPerkMouseExit()
    {
        Debug.Log("Exit Perk");
        PerkTooltip.gameObject.SetActive(false);
    }
}
