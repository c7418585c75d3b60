/*
 * Asset holding a single primary colour.
 */
using UnityEngine;

public class SoColorSettingsDef : ScriptableObject
{
    public Color Primary;
}
