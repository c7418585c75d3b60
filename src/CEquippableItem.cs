/*
 * Data asset for an item with a name, description and icon, used for rewards and perks.
 */
using UnityEngine;

public class CEquippableItem : ScriptableObject
{
    public string Name;
    public string Description;
    public Sprite Icon;
}
