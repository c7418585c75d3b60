/*
 * Registers itself as Globals.UI in Awake. CCardHand and other code reach the hand and deck views
 * through it.
 */
using UnityEngine;

public class CUIMgr : CWizComponent
{
    public CCardHandUI CardHandUI;
    public CDeckUI DeckUI;
    // Holds the CCardConditionUIs.
    public GameObject CardConditionList;

    void Awake()
    {
        Globals.UI = this;
    }
}
