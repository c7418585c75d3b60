/*
 * Data asset that flags whether a game condition is a disaster.
 */
using UnityEngine;

public class CGameCondition : ScriptableObject
{
    public bool IsDisaster;
}
