/*
 * Tests for starmap components: buttons, the highlight, mission doors, the screen transition and
 * mission data. They wire each component by hand and drive it with method calls and 0.125 s frames
 * from Play. They check animator parameters, CanvasGroup state, sizes, texts and campaign-based
 * requirement checks. The two aliases shorten the enum names.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Types = CStarmapMission.MissionTypes;
using Secondary = SessionSettings.SecondaryConditionType;

public class StarmapTests : SceneTest
{
    [Fact]
    public void StarmapButtonHoversDisablesAndCompletes()
    {
        var button = New<CStarmapButton>();
        Animator animator = button.gameObject.AddComponent<Animator>();
        button.Group = New<CanvasGroup>();
        button.Skull = Img();
        // Hover goes to the Animator on the button's own object, as the bool "hovered".
        button.HandleMouseEnter();
        Assert.True(animator.GetBool("hovered"));
        button.HandleMouseExit();
        Assert.False(animator.GetBool("hovered"));

        // A completed button shows its skull, drops to half alpha and stops taking input;
        // SetComplete(false) must undo all three.
        button.SetComplete(true);
        Assert.True(button.Skull.gameObject.activeSelf);
        Assert.Equal(0.5f, button.Group.alpha);
        Assert.False(button.Group.interactable || button.Group.blocksRaycasts);
        button.SetComplete(false);
        Assert.False(button.Skull.gameObject.activeSelf);
        Assert.Equal(1, button.Group.alpha);
        Assert.True(button.Group.interactable && button.Group.blocksRaycasts);
    }

    [Fact]
    public void HighlightClosesItsArrowsAndTurnsItsRing()
    {
        var highlight = New<CStarmapButtonHighlight>(false);
        highlight.HighlightGroup = New<CanvasGroup>();
        highlight.Ring = Img();
        highlight.Arrows = Img();
        // Activated only after its references are set; on enable the group is at alpha 0 and the
        // arrows at 300 × 300.
        highlight.gameObject.SetActive(true);
        Assert.Equal(0, highlight.HighlightGroup.alpha);
        Assert.Equal(new Vector2(300, 300), highlight.Arrows.rectTransform.sizeDelta);

        Play(0.25f);
        // After two frames the arrows are at 255, to three decimals. That is past the
        // straight-line midpoint of 264 between 300 and 228.
        Assert.Equal(255, highlight.Arrows.rectTransform.sizeDelta.x, 3);
        Play(0.25f);
        Assert.Equal(new Vector2(228, 228), highlight.Arrows.rectTransform.sizeDelta);
        Assert.Equal(1, highlight.HighlightGroup.alpha);
        // At 0.5 s the close is done: 228 wide, fully shown, and the ring turned to 40 degrees.
        Assert.Equal(40, highlight.Ring.transform.localEulerAngles.z);
    }

    [Fact]
    public void MissionDoorsOpenWithTheSheen()
    {
        var location = New<CStarmapMissionLoc>();
        location.Door = New<CStarmapMissionDoor>();
        Animator door = location.Door.gameObject.AddComponent<Animator>();
        location.Sheen = Img();
        location.SheenAnim = New<Animator>();
        location.SheenOffset = 0.3f;

        location.DoorsOpen(true);
        Assert.True(door.GetBool("open"));
        Assert.True(location.Sheen.gameObject.activeSelf);
        // The sheen animator must have played its idle state starting at the SheenOffset of 0.3.
        Assert.Equal(("MissionSheen_Idle", 0.3f), (location.SheenAnim.PlayedState, location.SheenAnim.PlayedTime));
        location.DoorsOpen(false);
        Assert.False(door.GetBool("open"));
        Assert.False(location.Sheen.gameObject.activeSelf);

        // Without a door, DoorsOpen still has to switch the sheen.
        location.Door = null;
        location.DoorsOpen(true);
        Assert.True(location.Sheen.gameObject.activeSelf);
    }

    [Fact]
    public void TransitionFillsSwapsHoldsDrainsAndTurnsOff()
    {
        var transition = New<CStarmapTransition>();
        Image fill = transition.gameObject.AddComponent<Image>();
        transition.PauseTime = 0.25f;
        var show = new GameObject("Show");
        show.SetActive(false);
        var hide = new GameObject("Hide");
        Play(0.125f);

        transition.StartTransition(new List<GameObject> { show }, new List<GameObject> { hide });
        // The fill is half full after 0.25 s and full after 0.5 s, but the object lists are only
        // expected to swap on the following frame.
        Play(0.25f);
        Assert.Equal(0.5f, fill.fillAmount);
        Play(0.25f);
        Assert.Equal(1, fill.fillAmount);
        Assert.False(show.activeSelf);
        Play(0.125f);
        Assert.True(show.activeSelf && !hide.activeSelf);
        // The fill stays full for the next 0.25 s, the PauseTime. It is at half one frame later
        // and empty three frames after that, and the transition has switched its own object off.
        Play(0.25f);
        Assert.True(fill.fillAmount >= 1);
        Play(0.125f);
        Assert.Equal(0.5f, fill.fillAmount);
        Play(0.375f);
        Assert.Equal(0, fill.fillAmount);
        Assert.False(transition.gameObject.activeSelf);
        Assert.True(show.activeSelf && !hide.activeSelf);
    }

    [Fact]
    public void MissionTextsFollowTheTypeAndTheSecondaryGoal()
    {
        var mission = New<CStarmapMission>();
        Assert.Equal(new[]
        {
            "Obtain victory by CONTROLLING PLANETS.",
            "Obtain victory through invading your ENEMY'S HOMEWORLD.",
            "Move through the map and take a SPECIFIC PLANET.",
            "",
            "Obtain victory by CAPTURING and HOLDING specific planets."
        }, System.Enum.GetValues<Types>().Select(mission.GetPrimaryGoalDetails));
        // MissionTypeToText reads the MissionType field, so the lambda sets that field before each
        // call. The values come in the enum's declared order, and the fourth primary text is
        // empty.
        Assert.Equal(new[] { "CONTROL", "WAR", "EXPLORE", "MONOPOLY", "CAPTURE" },
            System.Enum.GetValues<Types>().Select(t => { mission.MissionType = t; return mission.MissionTypeToText(); }));

        mission.WantsSecondaryGoals = true;
        mission.SecondaryType = Secondary.Research;
        // With secondary goals wanted and Research set, the primary details for ECONOMIC come back
        // as the research text.
        Assert.Equal("Obtain victory through focusing on RESEARCH and TECHNOLOGY.", mission.GetPrimaryGoalDetails(Types.ECONOMIC));
        Assert.Equal("Obtain victory through powerful generating or saving large amounts of CREDITS.", mission.GetSecondaryGoalDetails(Secondary.Gold));
        Assert.Equal("Obtain victory having large amounts of CRYSTAL or playing CARDS.", mission.GetSecondaryGoalDetails(Secondary.Mana));
        mission.MissionTypeTextOverride = "SIEGE";
        Assert.Equal("SIEGE", mission.MissionTypeToText());
    }

    [Fact]
    public void MissionPicksClampsAndChecksItsRequirements()
    {
        var mission = New<CStarmapMission>();
        // A fixed seed makes the 60 draws repeatable; together they must hit every secondary goal
        // value.
        Random.InitState(5);
        var picked = Enumerable.Range(0, 60).Select(i => { mission.AssignSecondaryGoal(); return mission.SecondaryType; }).Distinct();
        Assert.Equal(System.Enum.GetValues<Secondary>().ToHashSet(), picked.ToHashSet());

        mission.SecondaryIcons = new[] { new Sprite(), new Sprite() };
        mission.SecondaryNames = new[] { "CREDITS", "RESEARCH" };
        // With two icons and two names, Mana is expected to use index 1 of both.
        mission.SecondaryType = Secondary.Mana;
        Assert.Same(mission.SecondaryIcons[1], mission.GetSecondaryIcon());
        Assert.Equal("RESEARCH", mission.GetSecondaryText());

        CRaceDef owned = Empire(true);
        var first = Def<SoTyrantDef>("First");
        var match = Def<SoTyrantDef>("Match");
        match.RaceDef = owned;
        mission.OverrideDefender = new[] { first, match };
        Assert.Same(match, mission.GetOverrideEmpireByRace(owned));
        // A race that no defender matches falls back to the first entry.
        Assert.Same(first, mission.GetOverrideEmpireByRace(Def<CRaceDef>("Other")));

        mission.Requirements = new List<CMissionRequirement>();
        Assert.True(mission.IsRequirementsMet());
        var zone = New<CStarmapZone>();
        zone.Level = 2;
        mission.Requirements.Add(new CMissionRequirement { ReqEmpire = owned, ReqZoneLevel = 2 });
        // The owned empire is in Campaign.Empires through Empire(true), and the zone level
        // matches.
        Assert.True(mission.IsRequirementsMet(zone));
        mission.Requirements.Add(new CMissionRequirement { ReqZoneLevel = 3 });
        // The level 3 requirement is expected to pass without a zone and to fail against the level
        // 2 zone.
        Assert.True(mission.IsRequirementsMet());
        Assert.False(mission.IsRequirementsMet(zone));
        mission.Requirements.Insert(0, new CMissionRequirement { ReqEmpire = Def<CRaceDef>("Unowned") });
        mission.Requirements.Add(null);
        // With an empire never registered in the campaign first and a null entry last, the whole
        // check must fail.
        Assert.False(mission.IsRequirementsMet());
    }
}
