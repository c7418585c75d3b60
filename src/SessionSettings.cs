/// <summary>
/// Holds the enum of secondary condition types: gold, research and mana.
/// </summary>
public static class SessionSettings
{
    public enum SecondaryConditionType
    {
        Gold,
        Research,
        Mana
    }
}
