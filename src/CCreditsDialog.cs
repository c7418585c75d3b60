/*
 * Credits screen that opens and closes only through the base screen's activation calls.
 */
using DG.Tweening;
using UnityEngine;

public class CCreditsDialog : CWizUIScreen
{
    public void Activate()
    {
        if(!tryActivate())
            return; 
    }

    public void Deactivate()
    {
        tryDeactivate(); 
    }
}
