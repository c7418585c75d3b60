/*
 * Shows how many unlock cards the selected empire has unlocked out of those available. The same
 * count appears in a tooltip while the locked-deck icon is hovered.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CDeckDetailsDisplay : CItemDetailsDisplay
{
    public Image LockedDeckIcon;
    public TextMeshProUGUI UnlockCount;
    public CLoadoutDisplay Loadout;
    public Tooltip AssociatedTooltip; 
    [TextArea(3, 5)] public string TooltipFooter;

    public override void SetInfo(SoCardSetDef inDeck)
    {
        base.SetInfo(inDeck);
        UnlockCount.text = GetUnlockCount(); 
    }

    string GetUnlockCount()
    {
        string empireName = Globals.Settings.Campaign.SelectedEmpire.name;
        CEmpireInfo cei = Globals.Settings.Campaign.Empires[empireName];
        // Produces text such as "3 / 10": unlocked cards counted across the empire's saved
        // unlocks, over the cards its definition makes available.
        return cei.UnlockedCards.AllCards().Count + " / " + Globals.Settings.Campaign.Empires[empireName].Def.UnlockCards.AvailableCards.Count; 
    }

    public override void Clear()
    {
        // Only the count text is reset here; the base Clear is not called.
        UnlockCount.text = "0/0"; 
    }

    public void OnHoverStart()
    {
        // The footer is appended directly after the count, so any spacing has to come from the
        // footer text.
        Loadout.UpdatePositionalTooltip(LockedDeckIcon.gameObject, GetUnlockCount() + TooltipFooter, AssociatedTooltip);
    }

    public void OnHoverEnd()
    {
        // Hovering off passes empty text to the loadout's tooltip.
        Loadout.UpdatePositionalTooltip(LockedDeckIcon.gameObject, string.Empty, AssociatedTooltip);
    }
}
