/*
 * ScriptableObject type with no members of its own.
 */
using UnityEngine;

public class CMapNodeRequirement_QuirkBase : ScriptableObject
{
}
