/*
 * Wraps a list of card definitions. AllCards hands out the live list itself, not a copy.
 */
using System.Collections.Generic;

[System.Serializable]
public class CCardCollection
{
    public List<ICardDef> Cards = new List<ICardDef>();

    public List<ICardDef> AllCards()
    {
        return Cards;
    }
}
