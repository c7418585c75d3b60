/*
 * Empire definition asset: display name, icon, gradient colours, priority rewards and its
 * unlockable card set. CCampaign keys empires by the object name, not by Name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CRaceDef : ScriptableObject
{
    public string Name;
    public Image Icon;
    public Sprite EmpireTechBG;
    public Color GradientColorTop;
    public Color GradientColorBottom;
    public List<CEquippableItem> PriorityRewards = new List<CEquippableItem>();
    public SoCardSetDef UnlockCards;
}
