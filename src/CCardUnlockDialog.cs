/*
 * Shows a card generated from the current cycle's preferred card and lets the player either draw
 * it into the hand or send it to the deck. Activate resets both views and grows the dialog in.
 * OnDraw adds the card to the hand, places the hand's view of it where the dialog card sits,
 * shrinks the dialog, and then deals the card. OnDeck flips the card face down and flies it to the
 * deck UI. Both paths end in Deactivate, which clears the preferred card and saves the campaign.
 */
using UnityEngine;
using DG.Tweening; 
using UnityEngine.UI;

public class CCardUnlockDialog : CWizUIScreen
{
    public GameObject ScaleHelper; 
    public GameObject Dialog; 
    public Image Intercept; 
    public CCardView CardView;
    public Vector2 CardViewStartPos;
    CardBase mCard;
    CCardView mGeneratedCard;
    public void Activate()
    {
        // The generated card is kept in mCard so that OnDraw adds this same instance to the hand.
        mCard = Globals.Settings.Campaign.CurrentCycle.PreferredCard.GenerateCard(); 
        mGeneratedCard = null; 

        CardView.transform.localPosition = CardViewStartPos;
        CardView.transform.localScale = Vector3.one; 

        CardView.SetCard(mCard);  

        Dialog.transform.localScale = Vector3.one; 

        // Starts the helper at zero width and height with z kept at 1, so the tween below grows it
        // to full size over 0.3 seconds.
        ScaleHelper.transform.localScale = new Vector3(0,0,1); 
        ScaleHelper.transform.DOScale(1, 0.3f); 

        if(!tryActivate())
            return; 

        // The card is shown face up only when activation succeeds.
        CardView.SetCardFlipped(true); 
    }

    public void Deactivate()
    {
        Globals.Settings.Campaign.CurrentCycle.PreferredCard = null; 
        Globals.Settings.Campaign.Save(); 

        tryDeactivate();
    }

    public void OnDraw()
    {
        Globals.ScreenPlayer.GetCardHand().AddCard(mCard); 
        mGeneratedCard = Globals.UI.CardHandUI.FindCardByCardBase(mCard); 
        // Passing true completes any running tweens on the hand card first, so a tween still in
        // flight cannot overwrite the position set on the next line.
        mGeneratedCard.transform.DOKill(true);  
        mGeneratedCard.transform.position = CardView.transform.position;
        Globals.UI.CardHandUI.Refresh(Globals.ScreenPlayer, new System.Collections.Generic.List<CCardView>(), false); 
        mGeneratedCard.SetCardFlipped(true);  

        // DealCard runs only after the dialog has finished shrinking.
        Dialog.transform.DOScale(0, 0.2f).OnComplete(DealCard);
    }

    void DealCard()
    {
        // The travel time is the inverse of the deal speed: a DealSpeed of 4 gives 0.25 seconds.
        mGeneratedCard.MoveTo(CardView.transform, mGeneratedCard.transform.parent, 1.0f / Globals.UI.DeckUI.DealSpeed);
        Deactivate();
    }

    public void OnDeck()
    {
        CardView.SetCardFlipped(false);

        Dialog.transform.DOScale(0, 0.2f); 
        CardView.transform.DOMove(Globals.UI.DeckUI.transform.position, 0.75f).SetEase(Ease.InOutCirc).OnComplete(Deactivate); 
    }
}
