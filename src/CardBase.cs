/// <summary>
/// One card instance pointing at its definition. Hand views match cards by reference.
/// </summary>
public class CardBase
{
    public ICardDef Def;

    public CardBase(ICardDef inDef)
    {
        Def = inDef;
    }
}
