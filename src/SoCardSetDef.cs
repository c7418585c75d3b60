/*
 * Named set of card definitions; CRaceDef.UnlockCards refers to one.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoCardSetDef : ScriptableObject
{
    public string Name;
    public List<SoCardDef> AvailableCards = new List<SoCardDef>();
}
