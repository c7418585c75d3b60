using System.Collections.Generic;

public class CCardHand
{
    public List<CardBase> Cards = new List<CardBase>();
    public int MaxCards = 7;
    CPlayer mOwner;

    public CCardHand(CPlayer inOwner)
    {
        mOwner = inOwner;
    }

    public void AddCard(CardBase inCard)
    {
        Cards.Add(inCard);
        // The hand view shows the card at once, so callers can find its view right after.
        Globals.UI.CardHandUI.Refresh(mOwner, new List<CCardView>(), true);
    }
}
