/*
 * Stores one campaign cycle: its preferred card, the names of completed missions and its perks.
 */
using System.Collections.Generic;

[System.Serializable]
public class CCycle
{
    public ICardDef PreferredCard;
    public List<string> CompletedMissions = new List<string>();
    public List<CEquippableItem> Perks = new List<CEquippableItem>();
}
