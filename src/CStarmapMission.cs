/*
 * Describes one starmap mission as inspector data: type, secondary goal, rewards, defender
 * overrides, requirements and skirmish difficulty settings. It also has helpers that turn this
 * data into display text and checks. The secondary-goal helpers share SecondaryType:
 * AssignSecondaryGoal sets it at random, and the icon, name and text lookups read it.
 * IsRequirementsMet asks each CMissionRequirement about an optional zone.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Serialized pair that links a difficulty value to the session settings used for it; DiffSettings
/// holds a list of them.
/// </summary>
[System.Serializable]
public class DiffcultySettingsPair
{
	public int						Difficulty;
	public CSessionSettings			Settings;
}

public class CStarmapMission : MonoBehaviour
{
    public enum MissionRewardTypes
    {
        ITEM,
        EMPIRE,
        EMPIRE_NEXT
    }


    public enum MissionTypes
    {
        SENATE,
        WAR,
        EXPLORE,
        ECONOMIC,
        CAPTURE_AND_HOLD
    }

    public MissionTypes MissionType;
    public bool WantsSecondaryGoals;
    public SessionSettings.SecondaryConditionType SecondaryType;

    public int Difficulty;

    public bool UseOverrides;
    public SoTyrantDef[] OverrideDefender;
    public CSessionSettings GameSettings;

    public Sprite Icon, SpecialIcon;
    public Sprite[] SecondaryIcons;
    public string[] SecondaryNames;
    public string Name;
	public MissionRewardTypes RewardType;
    public CEquippableItem Reward;
    public ICardDef RewardCard;
    public CombatTactic RewardTactic;

    public CRaceDef Empire;

    public string Description;
	public string MissionTypeTextOverride;

    [TextArea(2, 5)] public string FlavorDescription;
    [TextArea(2, 5)] public string DialogDescription;
    public int RebellionMax = 1;
    public float RebellionChance = 0.15f;
    public int DisasterTurnThreshold = 7;
    public float DisasterChance = 0.5f;

    public List<CMapNodeRequirement_QuirkBase> Quirks;
    

    public List<CGameCondition> Conditions;
    public List<CMissionRequirement> Requirements;

    [Header("Skirmish")]
    public Vector2 DiffRange;
    public List<DiffcultySettingsPair> DiffSettings = new List<DiffcultySettingsPair>();

    public void AssignSecondaryGoal()
    {
        // Random.Range with ints excludes the upper bound, so this casts 0, 1 or 2 to the enum,
        // one of its first three values.
        this.SecondaryType = (SessionSettings.SecondaryConditionType)Random.Range(0, 3);
    }

    public Sprite GetSecondaryIcon()
    {
        // Clamps to the last icon, so a short array reuses its final entry; for example, two icons
        // and type value 2 give index 1. The array needs at least one entry.
        int index = Mathf.Min(SecondaryIcons.Length - 1, (int)this.SecondaryType);
        return SecondaryIcons[index];
    }

    public string GetSecondaryText()
    {
        // Same clamping as the icon lookup, applied to SecondaryNames.
        int index = Mathf.Min(SecondaryNames.Length - 1, (int)this.SecondaryType);
        return SecondaryNames[index];
    }

    public string GetPrimaryGoalDetails(MissionTypes inType)
    {
        string returnvalue = string.Empty;

        switch (inType)
        {
            case MissionTypes.SENATE:
                returnvalue = "Obtain victory by CONTROLLING PLANETS.";
                break;
            case MissionTypes.WAR:
                returnvalue = "Obtain victory through invading your ENEMY'S HOMEWORLD.";
                break;
            case MissionTypes.EXPLORE:
                returnvalue = "Move through the map and take a SPECIFIC PLANET.";
                break;
            case MissionTypes.ECONOMIC:
                // Economic missions describe their goal through the current secondary type, which
                // gives an empty string when WantsSecondaryGoals is off.
                returnvalue = this.GetSecondaryGoalDetails(this.SecondaryType);
                break;
			case MissionTypes.CAPTURE_AND_HOLD:
				returnvalue = "Obtain victory by CAPTURING and HOLDING specific planets.";
				break;
        }

        return returnvalue;
    }

    public string GetSecondaryGoalDetails(SessionSettings.SecondaryConditionType inType)
    {
        // Without secondary goals every type gives an empty string; types not listed below do too.
        if (!WantsSecondaryGoals)
        {
            return string.Empty;
        }

        string returnvalue = string.Empty;

        switch (inType)
        {
            case SessionSettings.SecondaryConditionType.Gold:
                returnvalue = "Obtain victory through powerful generating or saving large amounts of CREDITS.";
                break;
            case SessionSettings.SecondaryConditionType.Research:
                returnvalue = "Obtain victory through focusing on RESEARCH and TECHNOLOGY.";
                break;
            case SessionSettings.SecondaryConditionType.Mana:
                returnvalue = "Obtain victory having large amounts of CRYSTAL or playing CARDS.";
                break;
        }

        return returnvalue;
    }

    public SoTyrantDef GetOverrideEmpireByRace(CRaceDef inRace)
    {
        // Returns the first defender whose race matches; if none matches it falls back to the
        // first entry, so the array must not be empty.
        for (int i = 0; i < OverrideDefender.Length; i++)
        {
            if (OverrideDefender[i].RaceDef == inRace)
            {
                return OverrideDefender[i];
            }
        }


        return OverrideDefender[0];
    }

    public string MissionTypeToText()
    {
		// A non-empty override text takes precedence over the label derived from MissionType.
		if (!string.IsNullOrEmpty(MissionTypeTextOverride))
		{
			return MissionTypeTextOverride;
		}

        switch (MissionType)
        {
            case MissionTypes.SENATE:
                return "CONTROL";
            case MissionTypes.WAR:
                return "WAR";
            case MissionTypes.EXPLORE:
                return "EXPLORE";
            case MissionTypes.ECONOMIC:
                return "MONOPOLY";
			case MissionTypes.CAPTURE_AND_HOLD:
				return "CAPTURE";
        }


        return string.Empty;
    }

    public bool IsRequirementsMet(CStarmapZone inZone = null)
    {
        bool returnValue = true;

        // Every requirement must pass. The loop stops at the first one that fails, and an empty
        // list counts as met. The optional zone, null by default, is passed to each check.
        foreach (CMissionRequirement req in this.Requirements)
        {
            if (!req.HasRequirement(inZone))
            {
                returnValue = false;
                break;
            }
        }


        return returnValue;
    }

}
