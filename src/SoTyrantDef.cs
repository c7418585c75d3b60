/*
 * Asset pointing a tyrant at its race definition.
 */
using UnityEngine;

public class SoTyrantDef : ScriptableObject
{
    public CRaceDef RaceDef;
}
