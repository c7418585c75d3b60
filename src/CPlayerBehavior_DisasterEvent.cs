public class CPlayerBehavior_DisasterEvent : CPlayerBehavior
{
    public string DisasterName;
    public int TurnsUntilDisaster;

    // Turns left until the disaster strikes.
    public int TimeLeft()
    {
        return TurnsUntilDisaster;
    }
}
