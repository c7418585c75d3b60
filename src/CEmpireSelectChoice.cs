/*
 * One empire card on the selection screen. Init resets the fades and locks the card when the
 * empire is not owned or is the one waiting to be unlocked. It also fills in unlock-card progress
 * and the lock state of each reward icon. Hovering fades the info and play button in and out
 * unless the card is selected. Clicking pins the card fully visible, and Deselect dims it unless
 * it is locked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;

public class CEmpireSelectChoice : MonoBehaviour
{
    public CRaceDef Empire;
    public Image BackImage; 
    public Image TitleImage;
    public Image LockImage; 
    public TextMeshProUGUI Blurb;

    public Sprite LockSprite; 
    public Sprite NormalSprite; 

    public CanvasGroup Group; 
    public CanvasGroup InfoGroup;
    public Image FrontFade;

    public CanvasGroup PlayButtonGroup;

    public CEmpireSelectUnlockCards UnlockCards; 
    public List<CEmpireSelectUnlockIcon> UnlockImages;

    bool mSelected;
    public void Init()
    {
        mSelected = false;

        // Running fades are stopped before the alpha is set directly, so an old tween cannot
        // override the reset.
        Group.DOKill(); 
        Group.alpha = 1; 

        InfoGroup.DOKill();
        InfoGroup.alpha = 0; 

        FrontFade.gameObject.SetActive(false);
        // The front fade is prepared as half-transparent black but left hidden.
        FrontFade.color = new Color(0f, 0f, 0f, 0.5f);

        Lock(!Globals.Settings.Campaign.HasEmpire(Empire) || Globals.Settings.Campaign.WantsEmpireUnlock == Empire);

        //Unlock
        if(Globals.Settings.Campaign.HasEmpire(Empire)){
            // Progress is shown only for owned empires; saved empire info is looked up by the
            // definition asset's name.
            UnlockCards.Init(Globals.Settings.Campaign.Empires[Empire.name].UnlockedCards.AllCards().Count, Empire.UnlockCards.AvailableCards.Count);
        }

        //Rewards
        List<CEquippableItem> itemList = Empire.PriorityRewards;
        // Icons beyond the reward list keep whatever state they already had.
        for(int x = 0; x < UnlockImages.Count; x++)
        {
            if(x < itemList.Count)
            {
                // The second argument is true when the campaign does not yet have that reward for
                // this empire.
                UnlockImages[x].Init(itemList[x].Icon, !Globals.Settings.Campaign.HasEmpireReward(itemList[x], Empire));
            }
        }

        PlayButtonGroup.alpha = 0;
    }

    public void Lock(bool inLocked)
    {
        LockImage.gameObject.SetActive(inLocked);
        // A locked card neither receives raycasts nor allows interaction.
        Group.blocksRaycasts = !inLocked; 
        Group.interactable = !inLocked; 
        InfoGroup.alpha = 0;
        BackImage.sprite = (inLocked) ? LockSprite : NormalSprite;

        PlayButtonGroup.alpha = 0;
        // The play button starts transparent and is active only when the card is unlocked.
        PlayButtonGroup.gameObject.SetActive(!inLocked);
    }

    public void HandleMouseEnter()
    {
        if(mSelected)
            return;

        InfoGroup.DOKill(); 
        InfoGroup.DOFade(1, 0.2f); 
        PlayButtonGroup.DOFade(1, 0.2f);
    }

    public void HandleMouseExit()
    {
        if(mSelected)
            return;

        InfoGroup.DOKill(); 
        InfoGroup.DOFade(0, 0.2f);
        PlayButtonGroup.gameObject.SetActive(true);
        PlayButtonGroup.DOFade(0, 0.2f);
    }


    public void HandleClick(){
        mSelected = true; 
        Group.DOKill(); 
        Group.alpha = 1; 

        InfoGroup.DOKill();
        InfoGroup.alpha = 1; 
    }

    public void Deselect(){
        // A locked card, shown by an active lock image, ignores deselection.
        if(LockImage.isActiveAndEnabled)
            return;

        mSelected = false; 

        // A deselected card is dimmed to half alpha with its info hidden.
        Group.alpha = 0.5f; 

        InfoGroup.alpha = 0;
    }
}
