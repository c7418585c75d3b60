/*
 * Shows an icon sprite and toggles the lock overlay's object on when inLocked is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class CEmpireSelectUnlockIcon : CWizComponent
{
    public Image Icon;
    public Image Lock;

    public void Init(Sprite inSprite, bool inLocked)
    {
        Icon.sprite = inSprite;
        Lock.gameObject.SetActive(inLocked);
    }
}
