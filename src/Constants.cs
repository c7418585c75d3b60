/// <summary>
/// SequencePriority runs from Zero to Four, and CSequenceMgr starts higher values first.
/// </summary>
public static class Constants
{
    public enum SequencePriority
    {
        Zero,
        One,
        Two,
        Three,
        Four
    }
}
