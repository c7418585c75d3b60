/*
 * Writes an unlocked-to-available count into its text, replacing the text on each Init.
 */
using TMPro;

public class CEmpireSelectUnlockCards : CWizComponent
{
    public TextMeshProUGUI Count;

    // Shows, for example, "3 / 12".
    public void Init(int inUnlocked, int inAvailable)
    {
        Count.text = inUnlocked + " / " + inAvailable;
    }
}
