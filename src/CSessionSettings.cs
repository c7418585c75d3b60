/// <summary>
/// Serializable class with no members.
/// </summary>
[System.Serializable]
public class CSessionSettings
{
}
