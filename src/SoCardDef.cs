/*
 * Card definition asset. Each GenerateCard call returns a new CardBase pointing back at this
 * asset.
 */
using UnityEngine;

public class SoCardDef : ScriptableObject, ICardDef
{
    public CardBase GenerateCard()
    {
        return new CardBase(this);
    }
}
