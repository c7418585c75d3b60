/// <summary>
/// Holds the campaign; Globals.Settings creates one instance at startup.
/// </summary>
public class CSettings
{
    public CCampaign Campaign = new CCampaign();
}
