/*
 * Holds tuning values for control changes and picks the control increment from a table, based on
 * how far the current cycle has progressed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

public class CControlAdjustDialog : MonoBehaviour
{
    public static int DifficultyBreak = 5;

    public int ControlIncAmt = 2;
    public int IncAmtBreak = 4;
    public List<int> IncAmts = new List<int>(); 
    public int ControlDecAmt = 2;
    public float DecrementChangeDelay = 0.5f;
    public float IncrementChangeDelay = 1.1f;
    public Image BackImage;
    public TextMeshProUGUI CalloutText;
    public CanvasGroup Group;
    public bool RandomIncControl;

    [Header("Sounds")]
    public AudioClip SoundIntro;
    public AudioClip SoundShipMove;

    public int GetIncAmt()
    {
        // With no active cycle the increment is 1 and the table is not read.
        if (Globals.Settings.Campaign.CurrentCycle == null)
            return 1;

        // Each IncAmtBreak completed missions step one entry further through IncAmts. For example,
        // 9 missions with a break of 4 give index 2, and 13 missions give index 3, which is
        // clamped to the last entry when the list has three items.
        int index = Globals.Settings.Campaign.CurrentCycle.CompletedMissions.Count / IncAmtBreak;
        return IncAmts[Mathf.Min(index, IncAmts.Count - 1)];
    }
}
