/*
 * Shows a card set's name, and Clear blanks it. Both methods are virtual, so subclasses may
 * override them.
 */
using TMPro;

public class CItemDetailsDisplay : CWizComponent
{
    public TextMeshProUGUI ItemName;

    public virtual void SetInfo(SoCardSetDef inDeck)
    {
        ItemName.text = inDeck.Name;
    }

    public virtual void Clear()
    {
        ItemName.text = string.Empty;
    }
}
