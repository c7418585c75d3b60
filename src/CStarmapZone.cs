/// <summary>
/// Zone component whose Level CMissionRequirement compares with ReqZoneLevel.
/// </summary>
public class CStarmapZone : CWizComponent
{
    public int Level;
}
