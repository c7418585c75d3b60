/*
 * Pairs a condition asset with a CanvasGroup used to fade its display. It has no behaviour of its
 * own.
 */
using UnityEngine;

public class CCardConditionUI : CWizComponent
{
    public CanvasGroup Fade;
    public CGameCondition Condition;
}
