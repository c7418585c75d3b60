/*
 * Holds one empire's campaign record, stored in CCampaign.Empires: its definition, unlocked cards
 * and earned rewards.
 */
using System.Collections.Generic;

[System.Serializable]
public class CEmpireInfo
{
    public CRaceDef Def;
    public CCardCollection UnlockedCards = new CCardCollection();
    public List<CEquippableItem> Rewards = new List<CEquippableItem>();
}
