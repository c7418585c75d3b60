/*
 * Tests for single screen components. Each test creates the component with New, wires the
 * references its code uses, then calls methods or advances frames with Play. It then asserts on
 * positions, colours, texts, alpha or player state. Each test starts from the SceneTest reset, so
 * the campaign, the hand and the tech list begin empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    [Fact]
    public void CentringMovesToTheCentreAndBackOverOneSecondOnlyWhenAsked()
    {
        var obj = New<CCenterableObject>();
        // Asking for no centring while already at the origin must leave the object there.
        obj.SetAnimToCenter(false);
        Play(1);
        Assert.Equal(Vector3.zero, obj.transform.localPosition);

        obj.SetAnimToCenter(true);
        // The expected y of 50 after half a second and 100 after one second put the target at (0,
        // 100, 0), reached in exactly one second.
        Play(0.5f);
        Assert.Equal(new Vector3(0, 50, 0), obj.transform.localPosition);
        Play(0.5f);
        Assert.Equal(new Vector3(0, 100, 0), obj.transform.localPosition);

        obj.SetAnimToCenter(false);
        Play(1);
        Assert.Equal(Vector3.zero, obj.transform.localPosition);
    }

    [Fact]
    public void ColourButtonTakesThePrimaryColour()
    {
        var button = New<CClrBtn>();
        button.ColorizeSprite = Img();
        var settings = Def<SoColorSettingsDef>("Crimson");
        settings.Primary = new Color(0.8f, 0.1f, 0.1f, 1);

        button.PlayerColor = settings;
        Assert.Equal(settings.Primary, button.ColorizeSprite.color);
    }

    [Fact]
    public void ControlIncrementFollowsProgressAndHoldsAtTheLastEntry()
    {
        var dialog = New<CControlAdjustDialog>();
        dialog.IncAmts = new List<int> { 1, 2, 3, 4 };
        // No cycle is set yet, so the first entry is expected.
        Assert.Equal(1, dialog.GetIncAmt());

        Campaign.CurrentCycle = new CCycle();
        Campaign.CurrentCycle.CompletedMissions.AddRange(Enumerable.Range(0, 9).Select(i => "m" + i));
        // Nine completed missions select the third entry, 3.
        Assert.Equal(3, dialog.GetIncAmt());
        // Range(9, 40) adds m9 to m48, for 49 distinct missions in all; the list has only four
        // entries, so the last one, 4, must be held.
        Campaign.CurrentCycle.CompletedMissions.AddRange(Enumerable.Range(9, 40).Select(i => "m" + i));
        Assert.Equal(4, dialog.GetIncAmt());
    }

    [Fact]
    public void CreditsOpenAndClose()
    {
        var credits = New<CCreditsDialog>(false);
        credits.Activate();
        Assert.True(credits.gameObject.activeSelf);
        credits.Deactivate();
        Assert.False(credits.gameObject.activeSelf);
    }

    [Fact]
    public void CycleImageStepsThroughItsSpritesAndWraps()
    {
        var cycle = New<CCycleImage>();
        cycle.TargetImage = Img();
        cycle.CycleTime = 0.2f;
        cycle.Sprites = new[] { new Sprite(), new Sprite(), new Sprite() };

        // At 0.2 s per sprite, one 0.125 s frame is too short to swap, so the image still has no
        // sprite. The second frame passes 0.2 s and shows sprite 1. Four more frames bring two
        // more swaps, to 2 and then round to 0.
        Play(0.125f);
        Assert.Null(cycle.TargetImage.sprite);
        Play(0.125f);
        Assert.Same(cycle.Sprites[1], cycle.TargetImage.sprite);
        Play(0.5f);
        Assert.Same(cycle.Sprites[0], cycle.TargetImage.sprite);
    }

    [Fact]
    public void DiscardModeWarnsUntilTheHandFits()
    {
        var discard = New<CDiscardUI>(false);
        discard.DiscardModeWarning = New<CanvasGroup>();
        discard.DiscardModeText = Text();
        discard.DiscardArea = New<CanvasGroup>();
        discard.DiscardArea.alpha = 0;
        ParticleSystem vortex = New<ParticleSystem>();
        discard.DiscardVortex.Add(vortex);
        discard.gameObject.SetActive(true);
        Play(0.125f);
        Assert.False(vortex.emission.enabled);

        // Requesting the area turns the vortex on at once, while the area alpha climbs from 0 to 1
        // within four frames.
        discard.RequestDiscardArea(true);
        Assert.True(vortex.emission.enabled);
        Play(0.5f);
        Assert.Equal(1, discard.DiscardArea.alpha);

        CCardHand hand = Globals.ScreenPlayer.GetCardHand();
        hand.MaxCards = 2;
        // Four cards against a maximum of two leave two too many, hence "2 CARDS". Releasing the
        // area request afterwards must not stop the vortex while the hand is still over the limit.
        hand.Cards.AddRange(Enumerable.Range(0, 4).Select(i => new CardBase(null)));
        discard.EnterDiscardMode();
        discard.RequestDiscardArea(false);
        Play(0.5f);
        Assert.Equal("HAND SIZE EXCEEDED\nPLAY OR DISCARD 2 CARDS", discard.DiscardModeText.text);
        Assert.Equal(1, discard.DiscardModeWarning.alpha);
        Assert.True(vortex.emission.enabled);

        hand.Cards.RemoveAt(0);
        Play(0.125f);
        // Three cards leave one over, and the text switches to the singular CARD.
        Assert.Equal("HAND SIZE EXCEEDED\nPLAY OR DISCARD 1 CARD", discard.DiscardModeText.text);
        hand.Cards.RemoveAt(0);
        // At two cards the hand fits. Warning, area and vortex all go off without any explicit
        // call to leave discard mode.
        Play(0.5f);
        Assert.Equal(0, discard.DiscardModeWarning.alpha);
        Assert.Equal(0, discard.DiscardArea.alpha);
        Assert.False(vortex.emission.enabled);
    }

    [Fact]
    public void DiscoveryShowsTheTemplateAndUnlocksTheTechOnClose()
    {
        var dialog = New<CDiscoveryDlg>(false);
        dialog.Title = Text();
        dialog.Description = Text();
        dialog.Background = Img();
        dialog.TechImage = Img();
        dialog.TechName = Text();
        dialog.TechDescription = Text();
        dialog.Templates = new[]
        {
            new CDiscoveryDlg.DiscoveryTemplate { title = "RUINS", description = "Old", background = new Sprite() },
            new CDiscoveryDlg.DiscoveryTemplate { title = "LAB", description = "New", background = new Sprite() }
        };
        var tech = Def<CTech>("Shields");
        tech.Name = "SHIELDS";
        tech.Description = "Blocks fire";
        tech.ShipUpgradeSprite = new Sprite();

        // Lab is expected to pick the second template. The tech stays out of the player's list
        // until the dialog closes.
        dialog.Activate(tech, CDiscoveryDlg.DiscoveryType.Lab);
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal(new[] { "LAB", "New", "SHIELDS", "Blocks fire" },
            new[] { dialog.Title.text, dialog.Description.text, dialog.TechName.text, dialog.TechDescription.text });
        Assert.Same(dialog.Templates[1].background, dialog.Background.sprite);
        Assert.Same(tech.ShipUpgradeSprite, dialog.TechImage.sprite);
        Assert.Empty(Globals.ScreenPlayer.Techs);

        dialog.Deactivate();
        // Closing twice must still leave the tech in the list only once.
        dialog.Deactivate();
        Assert.False(dialog.gameObject.activeSelf);
        Assert.Equal(new[] { tech }, Globals.ScreenPlayer.Techs);
    }
}
