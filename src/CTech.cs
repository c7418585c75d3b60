/*
 * Data asset for a tech: name, description and ship upgrade sprite, added by CPlayer.UnlockTech.
 */
using UnityEngine;

public class CTech : ScriptableObject
{
    public string Name;
    public string Description;
    public Sprite ShipUpgradeSprite;
}
