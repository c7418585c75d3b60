/// <summary>
/// Card definition that creates CardBase instances through GenerateCard.
/// </summary>
public interface ICardDef
{
    CardBase GenerateCard();
}
