/*
 * Tags a mission quirk with the side it affects. On Awake it collects the player, fleet and
 * map-node behaviour components on this object and its children into three lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CStarmapMissionQuirk : CWizComponent 
{
    public enum AffectedPlayerTypes
    {
        PLAYER,
        ENEMY,
        BOTH
    }

    public AffectedPlayerTypes AffectedPlayer;

    private List<CPlayerBehavior> mPlayerBehaviors = new List<CPlayerBehavior>();
    private List<CFleetBehavior> mFleetBehaviors = new List<CFleetBehavior>();
    private List<CMapNodeBehavior> mNodeBehaviors = new List<CMapNodeBehavior>();

    void Awake()
    {
        // These lists replace the ones built by the field initializers, so they match the
        // hierarchy at Awake; components added later are not picked up, and this overload skips
        // inactive children.
        mPlayerBehaviors = new List<CPlayerBehavior>(GetComponentsInChildren<CPlayerBehavior>());
        mFleetBehaviors = new List<CFleetBehavior>(GetComponentsInChildren<CFleetBehavior>());
        mNodeBehaviors = new List<CMapNodeBehavior>(GetComponentsInChildren<CMapNodeBehavior>());
    }
}
