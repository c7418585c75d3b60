using UnityEngine;

public class CLoadoutDisplay : CWizComponent
{
    // Places the tooltip at the anchor and fills it; empty text hides it.
    public void UpdatePositionalTooltip(GameObject inAnchor, string inText, Tooltip inTooltip)
    {
        inTooltip.gameObject.SetActive(!string.IsNullOrEmpty(inText));
        inTooltip.transform.position = inAnchor.transform.position;
        inTooltip.SetText(inText);
    }
}
