/*
 * Holds campaign progress: the chosen empire, the current cycle and per-empire records keyed by
 * the empire's object name. Save writes all of it as JSON.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[System.Serializable]
public class CCampaign
{
    public CRaceDef SelectedEmpire;
    public CRaceDef WantsEmpireUnlock;
    public CCycle CurrentCycle;
    // Keyed by the empire's name.
    public Dictionary<string, CEmpireInfo> Empires = new Dictionary<string, CEmpireInfo>();

    public bool HasEmpire(CRaceDef inEmpire)
    {
        // The key is the Unity object name, not the Name field. A null empire throws here.
        return Empires.ContainsKey(inEmpire.name);
    }

    public bool HasEmpireReward(CEquippableItem inItem, CRaceDef inEmpire)
    {
        // The HasEmpire check comes first, so an unknown empire gives false instead of a
        // missing-key exception.
        return HasEmpire(inEmpire) && Empires[inEmpire.name].Rewards.Contains(inItem);
    }

    public void Save()
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "campaign.json"), JsonUtility.ToJson(this));
    }
}
