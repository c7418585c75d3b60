using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CCardHandUI : CWizComponent
{
    public CCardView CardPrefab;
    public float CardSpacing = 120f;

    List<CCardView> mViews = new List<CCardView>();

    public CCardView FindCardByCardBase(CardBase inCard)
    {
        return mViews.Find(v => v.Card == inCard);
    }

    /// <summary>
    /// One view for each card in the player's hand, each given its slot, centred on the hand. Views in
    /// inLeaveAlone keep their place; with inMove the others tween to their slots.
    /// </summary>
    public void Refresh(CPlayer inPlayer, List<CCardView> inLeaveAlone, bool inMove)
    {
        List<CardBase> cards = inPlayer.GetCardHand().Cards;
        foreach(CCardView gone in mViews.FindAll(v => !cards.Contains(v.Card)))
        {
            mViews.Remove(gone);
            Destroy(gone.gameObject);
        }

        for(int x = 0; x < cards.Count; x++)
        {
            CCardView view = FindCardByCardBase(cards[x]);
            if(view == null)
            {
                view = Instantiate(CardPrefab, transform);
                view.SetCard(cards[x]);
                mViews.Add(view);
            }

            if(inLeaveAlone.Contains(view))
                continue;

            view.Slot = new Vector3((x - (cards.Count - 1) * 0.5f) * CardSpacing, 0, 0);
            if(inMove)
                view.transform.DOLocalMove(view.Slot, 1.0f / Globals.UI.DeckUI.DealSpeed);
        }
    }
}
