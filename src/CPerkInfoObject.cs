using UnityEngine;
using UnityEngine.UI;

public class CPerkInfoObject : CWizComponent
{
    public Image Icon;
    public Sprite LockedSprite;

    public CEquippableItem Perk { get; private set; }

    // A null perk shows the slot as locked.
    public void SetPerk(CEquippableItem inPerk)
    {
        Perk = inPerk;
        Icon.sprite = (inPerk != null) ? inPerk.Icon : LockedSprite;
    }
}
