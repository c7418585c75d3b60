/*
 * Holds a player's behaviours and techs, plus a card hand created in the constructor that keeps a
 * reference back to this player. UnlockTech appends a tech, so duplicates are kept.
 */
using System.Collections.Generic;
using System.Linq;

public class CPlayer
{
    public List<CPlayerBehavior> SpecializedBehaviors = new List<CPlayerBehavior>();
    public List<CTech> Techs = new List<CTech>();
    CCardHand mCardHand;

    public CPlayer()
    {
        mCardHand = new CCardHand(this);
    }

    public CCardHand GetCardHand()
    {
        return mCardHand;
    }

    public void UnlockTech(CTech inTech)
    {
        Techs.Add(inTech);
    }

    public string GetDisasterName()
    {
        // First throws when no disaster-event behaviour is in the list.
        return SpecializedBehaviors.OfType<CPlayerBehavior_DisasterEvent>().First().DisasterName;
    }
}
