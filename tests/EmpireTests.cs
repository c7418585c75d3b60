using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the empire screens: the deck details box, the empire info dialog, the perk button and the
/// empire choice cards. Each test wires a component to text, image, tooltip and group fixtures and
/// sets campaign state as it needs, then checks what the component shows. Hovers and clicks come
/// either as direct handler calls or through Engine.Hover and Engine.Click, and Play advances time
/// for fades and animator flags.
/// </summary>
public class EmpireTests : SceneTest
{
    /// <summary>
    /// The tooltip text expected for a perk slot with no perk behind it.
    /// </summary>
    const string Locked = "LOCKED\n------------------\nComplete missions to\nunlock perks.";

    [Fact]
    public void DeckDetailsCountTheSelectedEmpiresCards()
    {
        Campaign.SelectedEmpire = Empire(true);
        var details = New<CDeckDetailsDisplay>();
        details.ItemName = Text();
        details.UnlockCount = Text();
        details.LockedDeckIcon = Img();
        details.LockedDeckIcon.transform.position = new Vector3(40, 60, 0);
        details.Loadout = New<CLoadoutDisplay>();
        details.AssociatedTooltip = Tip();
        details.TooltipFooter = "\nUnlock more in missions";

        // The Empire(true) fixture's deck shows as "VYR DECK" with 3 of 12 cards counted.
        details.SetInfo(Campaign.SelectedEmpire.UnlockCards);
        Assert.Equal("VYR DECK", details.ItemName.text);
        Assert.Equal("3 / 12", details.UnlockCount.text);
        details.OnHoverStart();
        Assert.True(details.AssociatedTooltip.gameObject.activeSelf);
        Assert.Equal("3 / 12\nUnlock more in missions", details.AssociatedTooltip.Text.text);
        // The tooltip is placed at the locked deck icon's position.
        Assert.Equal(new Vector3(40, 60, 0), details.AssociatedTooltip.transform.position);
        details.OnHoverEnd();
        Assert.False(details.AssociatedTooltip.gameObject.activeSelf);
        details.Clear();
        // Clear writes "0/0", without the spaces that SetInfo uses.
        Assert.Equal("0/0", details.UnlockCount.text);
    }

    [Fact]
    public void EmpireInfoShowsPerksAndRewardsThenCloses()
    {
        Campaign.SelectedEmpire = Empire(true);
        Campaign.CurrentCycle = new CCycle();
        Campaign.CurrentCycle.Perks.Add(Item("Veteran Crews"));
        var dialog = New<CEmpireInfoDialog>(false);
        Animator animator = dialog.gameObject.AddComponent<Animator>();
        dialog.BlockImage = Img();
        dialog.BoardBackground = Img();
        dialog.EmpireName = Text();
        dialog.EmpirePerks = new List<CPerkInfoObject> { PerkSlot(), PerkSlot() };
        dialog.EmpireRewards = new List<CEmpireSelectUnlockIcon> { UnlockIcon(), UnlockIcon() };
        dialog.PerkTooltip = Tip();

        // Activating the dialog fills it. Slot 0 gets the cycle's one perk, slot 1 shows its
        // locked sprite, and of the two rewards only the first is unlocked.
        dialog.gameObject.SetActive(true);
        Assert.Equal("VYR HEGEMONY", dialog.EmpireName.text);
        Assert.Same(Campaign.SelectedEmpire.EmpireTechBG, dialog.BoardBackground.sprite);
        Assert.Same(Campaign.CurrentCycle.Perks[0], dialog.EmpirePerks[0].Perk);
        Assert.Same(dialog.EmpirePerks[1].LockedSprite, dialog.EmpirePerks[1].Icon.sprite);
        Assert.False(dialog.EmpireRewards[0].Lock.gameObject.activeSelf);
        Assert.True(dialog.EmpireRewards[1].Lock.gameObject.activeSelf);
        // The animator's show flag turns on only after 0.5 s, together with the backdrop reaching
        // half alpha.
        Assert.False(animator.GetBool("show"));
        Play(0.5f);
        Assert.True(animator.GetBool("show"));
        Assert.Equal(0.5f, dialog.BlockImage.color.a);

        // A filled slot shows name, divider and perk text; an empty slot shows the Locked text.
        dialog.OnPerkMouseEnter(dialog.EmpirePerks[0]);
        Assert.Equal("Veteran Crews\n------------------\nVeteran Crews text", dialog.PerkTooltip.Text.text);
        dialog.OnPerkMouseEnter(dialog.EmpirePerks[1]);
        Assert.Equal(Locked, dialog.PerkTooltip.Text.text);
        dialog.OnPerkMouseExit();
        Assert.False(dialog.PerkTooltip.gameObject.activeSelf);

        // Closing clears show at once, but the dialog stays active for another 0.5 s.
        dialog.OnCloseClicked();
        Assert.False(animator.GetBool("show"));
        Assert.True(dialog.gameObject.activeSelf);
        Play(0.5f);
        Assert.False(dialog.gameObject.activeSelf);
    }

    [Fact]
    public void PerkButtonOpensAndClosesThroughClicksAndHovers()
    {
        CRaceDef empire = Empire(true);
        empire.Icon = Img();
        empire.Icon.sprite = new Sprite();
        Campaign.CurrentCycle = new CCycle();
        Campaign.CurrentCycle.Perks.Add(Item("Veteran Crews"));
        AudioSource audio = New<CAudioMgr>().AsAudioSource;
        var button = New<CEmpirePerkButton>(false);
        Animator animator = button.gameObject.AddComponent<Animator>();
        button.Logo = Img();
        button.Name = Text();
        button.PerkLabel = Text();
        button.ButtonBack = Img();
        button.Highlight = Img();
        button.PerkArrow = Img();
        button.ArrowOnSprite = new Sprite();
        button.ArrowOffSprite = new Sprite();
        button.PerkTooltip = Tip();
        button.PerkTooltip.gameObject.SetActive(false);
        button.PerkImages = new List<CPerkInfoObject> { PerkSlot(), PerkSlot() };
        button.SoundOpen = new AudioClip();
        button.SoundClose = new AudioClip();

        // Init shows the button and takes name, logo and colours from the empire: the back gets
        // the top colour, and the label gradient runs from the top colour above to the bottom
        // colour below.
        button.Init(empire);
        Assert.True(button.gameObject.activeSelf);
        Assert.Equal("VYR HEGEMONY", button.Name.text);
        Assert.Same(empire.Icon.sprite, button.Logo.sprite);
        Assert.Equal(empire.GradientColorTop, button.ButtonBack.color);
        Assert.Equal(new TMPro.VertexGradient(empire.GradientColorTop, empire.GradientColorTop, empire.GradientColorBottom, empire.GradientColorBottom), button.PerkLabel.colorGradient);

        // Hovering gives highlight alpha 1 and the on arrow; leaving restores alpha 0.5 and the
        // off arrow.
        Engine.Hover(button.gameObject, true);
        Assert.Equal(1, button.Highlight.color.a);
        Assert.Same(button.ArrowOnSprite, button.PerkArrow.sprite);
        // Before the first click, hovering a perk slot shows no tooltip.
        button.OnPerkMouseEnter(button.PerkImages[1]);
        Assert.False(button.PerkTooltip.gameObject.activeSelf);

        // The first click opens the panel and fills slot 0 with the cycle's perk. GetCurrentPerk
        // gives slot 1, the slot hovered before the click.
        Engine.Click(button.gameObject);
        Assert.True(animator.GetBool("show"));
        Assert.Same(Campaign.CurrentCycle.Perks[0], button.PerkImages[0].Perk);
        Assert.Same(button.PerkImages[1], button.GetCurrentPerk());
        button.PerkImages[1].transform.position = new Vector3(100, 200, 0);
        button.OnPerkMouseEnter(button.PerkImages[1]);
        Assert.Equal(Locked, button.PerkTooltip.Text.text);
        // The tooltip takes the slot's x of 100 but keeps y at 60, not the slot's 200.
        Assert.Equal(new Vector3(100, 60, 0), button.PerkTooltip.transform.position);
        button.OnPerkMouseExit();
        Assert.False(button.PerkTooltip.gameObject.activeSelf);

        Engine.Click(button.gameObject);
        Assert.False(animator.GetBool("show"));
        // Each click plays its clip on the audio manager's source, open first, then close.
        Assert.Equal(new[] { button.SoundOpen, button.SoundClose }, audio.PlayedClips);
        Engine.Hover(button.gameObject, false);
        Assert.Equal(0.5f, button.Highlight.color.a);
        Assert.Same(button.ArrowOffSprite, button.PerkArrow.sprite);

        // Init with no empire hides the button.
        button.Init(null);
        Assert.False(button.gameObject.activeSelf);
    }

    /// <summary>
    /// Wires every reference a choice needs, with two unlock icons, then calls Init so each test
    /// starts from the choice's initial state.
    /// </summary>
    CEmpireSelectChoice Choice(CRaceDef empire)
    {
        var choice = New<CEmpireSelectChoice>();
        choice.Empire = empire;
        choice.BackImage = Img();
        choice.LockImage = Img();
        choice.LockSprite = new Sprite();
        choice.NormalSprite = new Sprite();
        choice.Group = New<CanvasGroup>();
        choice.InfoGroup = New<CanvasGroup>();
        choice.FrontFade = Img();
        choice.PlayButtonGroup = New<CanvasGroup>();
        choice.UnlockCards = New<CEmpireSelectUnlockCards>();
        choice.UnlockCards.Count = Text();
        choice.UnlockImages = new List<CEmpireSelectUnlockIcon> { UnlockIcon(), UnlockIcon() };
        choice.Init();
        return choice;
    }

    [Fact]
    public void OwnedEmpireChoiceShowsItsUnlocksAndFollowsHoverUntilSelected()
    {
        CEmpireSelectChoice choice = Choice(Empire(true));
        Assert.False(choice.LockImage.gameObject.activeSelf);
        Assert.Same(choice.NormalSprite, choice.BackImage.sprite);
        // The owned fixture counts 3 of 12 cards and unlocks only the first of the two icons.
        Assert.Equal("3 / 12", choice.UnlockCards.Count.text);
        Assert.False(choice.UnlockImages[0].Lock.gameObject.activeSelf);
        Assert.True(choice.UnlockImages[1].Lock.gameObject.activeSelf);

        // Hovering fades InfoGroup in within 0.25 s, and leaving fades it out again.
        choice.HandleMouseEnter();
        Play(0.25f);
        Assert.Equal(1, choice.InfoGroup.alpha);
        choice.HandleMouseExit();
        Play(0.25f);
        Assert.Equal(0, choice.InfoGroup.alpha);

        // Once the choice is clicked, leaving no longer hides the info. Deselect drops the group
        // to half alpha and hides the info.
        choice.HandleClick();
        choice.HandleMouseExit();
        Play(0.25f);
        Assert.Equal(1, choice.InfoGroup.alpha);
        choice.Deselect();
        Assert.Equal(0.5f, choice.Group.alpha);
        Assert.Equal(0, choice.InfoGroup.alpha);
    }

    [Fact]
    public void EmpireChoiceLocksUnownedAndWaitingEmpiresAndKeepsThemLit()
    {
        CEmpireSelectChoice unowned = Choice(Empire(false));
        // An unowned empire shows no card count at all.
        Assert.Equal("", unowned.UnlockCards.Count.text);

        CRaceDef waiting = Empire(true);
        // An owned empire set as WantsEmpireUnlock is locked just like the unowned one.
        Campaign.WantsEmpireUnlock = waiting;
        foreach (CEmpireSelectChoice choice in new[] { unowned, Choice(waiting) })
        {
            Assert.True(choice.LockImage.gameObject.activeSelf);
            Assert.Same(choice.LockSprite, choice.BackImage.sprite);
            // A locked choice blocks no raycasts, is not interactable and hides its play button.
            // After Deselect it stays at full alpha, where an owned choice falls to 0.5.
            Assert.False(choice.Group.blocksRaycasts || choice.Group.interactable);
            Assert.False(choice.PlayButtonGroup.gameObject.activeSelf);
            choice.Deselect();
            Assert.Equal(1, choice.Group.alpha);
        }
    }
}
