/*
 * Common base of the project's components; it adds nothing to MonoBehaviour.
 */
using UnityEngine;

public class CWizComponent : MonoBehaviour
{
}
