/// <summary>
/// Gates a mission by empire and zone level, as SpecialMission does.
/// </summary>
[System.Serializable]
public class CMissionRequirement
{
    public CRaceDef ReqEmpire;
    public int ReqZoneLevel;

    // A null empire asks for none, and a null zone passes the zone check.
    public bool HasRequirement(CStarmapZone inZone)
    {
        if(ReqEmpire != null && !Globals.Settings.Campaign.HasEmpire(ReqEmpire))
            return false;

        return inZone == null || inZone.Level >= ReqZoneLevel;
    }
}
