/*
 * SetText replaces the label's text; CLoadoutDisplay positions and shows the tooltip.
 */
using TMPro;

public class Tooltip : CWizComponent
{
    public TextMeshProUGUI Text;

    public void SetText(string inText)
    {
        Text.text = inText;
    }
}
