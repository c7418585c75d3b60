/*
 * Info panel for the selected empire. OnEnable reads the empire and the current cycle, and fills
 * the background, name, perk slots and reward icons with their lock states. It then fades a
 * blocking image to half alpha and, 0.25 seconds later, sets the animator's show flag. Closing
 * clears the flag, fades the blocker out, and deactivates the object when that fade ends, so the
 * next enable runs the whole fill again. Hovering a perk shows a tooltip that follows the perk
 * horizontally.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class CEmpireInfoDialog : MonoBehaviour
{
    public Image BlockImage;
    public Image BoardBackground;
    public TextMeshProUGUI EmpireName;
    public List<CPerkInfoObject> EmpirePerks;
    public List<CEmpireSelectUnlockIcon> EmpireRewards;
    public Tooltip PerkTooltip;

    private CRaceDef mEmpire;

    /// <summary>
    /// GetComponent is called on every access; nothing is cached.
    /// </summary>
    public Animator AsAnimator { get { return GetComponent<Animator>(); } }

    public void OnEnable()
    {
        // The blocker starts as fully transparent black, so the fade-in always begins from zero.
        BlockImage.color = new Color(0, 0, 0, 0); 
        mEmpire = Globals.Settings.Campaign.SelectedEmpire;
        BoardBackground.sprite = mEmpire.EmpireTechBG;
        EmpireName.text = mEmpire.Name;

        for(int x = 0; x < EmpirePerks.Count; x++)
        {
            if(x < Globals.Settings.Campaign.CurrentCycle.Perks.Count)
            {
                EmpirePerks[x].SetPerk(Globals.Settings.Campaign.CurrentCycle.Perks[x]);
            }
            else
            {
                // Slots past the cycle's perk count get null, which the hover handler reports as
                // locked.
                EmpirePerks[x].SetPerk(null);
            }
        }

        //Rewards 
        for(int x = 0; x < mEmpire.PriorityRewards.Count && x < EmpireRewards.Count; x++)
        {
            EmpireRewards[x].Icon.sprite = mEmpire.PriorityRewards[x].Icon;
            // The lock overlay shows while the campaign does not yet have that reward for this
            // empire.
            EmpireRewards[x].Lock.gameObject.SetActive(!Globals.Settings.Campaign.HasEmpireReward(mEmpire.PriorityRewards[x], mEmpire));
        }

        StartCoroutine(FadeInSequence());
    }

    IEnumerator FadeInSequence()
    {
        BlockImage.DOFade(0.5f, 0.5f);
        yield return new WaitForSeconds(0.25f);
        AsAnimator.SetBool("show", true);
    }

    public void OnCloseClicked()
    {
        AsAnimator.SetBool("show", false);
        // The object is disabled only after the fade completes, so OnEnable runs again the next
        // time the panel opens.
        BlockImage.DOFade(0, 0.5f).OnComplete(() => { gameObject.SetActive(false); });
    }

    public void OnPerkMouseEnter(CPerkInfoObject inPerkInfo)
    {
        if(!PerkTooltip.isActiveAndEnabled)
        {
            PerkTooltip.gameObject.SetActive(true);
        }
        string str = string.Empty; 
        if(inPerkInfo.Perk == null)
        {
            str = "LOCKED\n------------------\nComplete missions to\nunlock perks.";
        }
        else
        {
            str = inPerkInfo.Perk.Name + "\n------------------\n" + inPerkInfo.Perk.Description;
        }
        // Only x follows the perk; the tooltip keeps its own height.
        PerkTooltip.transform.position = new Vector3(inPerkInfo.transform.position.x, PerkTooltip.transform.position.y, 0f);
        PerkTooltip.SetText(str);
    }

    public void OnPerkMouseExit()
    {
        PerkTooltip.gameObject.SetActive(false);
    }
}
