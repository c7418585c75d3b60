/*
 * Holds a reference to a target object; its Start and Update bodies have no statements.
 */
using UnityEngine;

public class CDisableForSpeed : MonoBehaviour
{
    public GameObject targetObject; 

    void Start () {
	
	}
	
	void Update () {
	}
}
