/*
 * Serializable data records for mission setup: how many slots a mission type gets, item rewards
 * tagged with a difficulty, and special missions with their location, empire, perk, zone-level and
 * prior-mission requirements and reward.
 */
using UnityEngine;

[System.Serializable]
public class MissionSpawnEntry
{
    public CStarmapMission.MissionTypes MissionType;
    public int NumSlots;
}

[System.Serializable]
public class RewardEntry
{
    public CEquippableItem						Reward;
    public int									Difficulty;
}


[System.Serializable]
public class SpecialMission
{
    public CStarmapMission                      Mission;
	public GameObject							Location;

	public CRaceDef								ReqEmpire;
	public int									ReqEmpirePerks;
	public int									ReqZoneLevel;
    public CStarmapMission                      ReqMission;

	public CEquippableItem						Reward;
}
