/*
 * Shared base for the xUnit scene tests. Its constructor resets the engine and the static Globals
 * before every test. Its static helpers build components, definitions, items and empires with the
 * references their code reads. Play advances the engine in fixed 0.125 s steps, so test timings
 * come in whole frames. Globals and Engine are static, so the assembly attribute below turns off
 * parallel runs to keep tests from overwriting each other's state.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and a new game state, and plays frames of 1/8 s.
public abstract class SceneTest
{
    /// <summary>
    /// Reads through Globals.Settings on every access, so it always refers to the settings the
    /// constructor created for the current test.
    /// </summary>
    protected static CCampaign Campaign => Globals.Settings.Campaign;

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every one; the
    /// SystemInfo values give each test the same graphics capabilities.
    /// </summary>
    protected SceneTest()
    {
        Engine.Clear();
        Globals.Settings = new CSettings();
        Globals.ScreenPlayer = new CPlayer();
        SystemInfo.supportsImageEffects = true;
        SystemInfo.graphicsShaderLevel = 50;
    }

    // A component on a new object; an inactive one gets its references before Awake, as a loaded scene has them.
    protected static T New<T>(bool active = true) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    protected static Image Img() => New<Image>();
    protected static TextMeshProUGUI Text() => New<TextMeshProUGUI>();

    protected static void Play(float seconds)
    {
        // Runs ceil(seconds × 8) steps. Play(0.5f) gives 4 steps and Play(0.125f) gives one, while
        // Play(0.3f) gives 2.4 and so takes 3 steps.
        for (int frame = 0; frame < seconds * 8; frame++) Engine.Step(0.125f);
    }

    protected static T Def<T>(string name) where T : ScriptableObject, new()
    {
        var def = ScriptableObject.CreateInstance<T>();
        def.name = name;
        return def;
    }

    protected static Tooltip Tip()
    {
        var tip = New<Tooltip>();
        tip.Text = Text();
        return tip;
    }

    protected static CPerkInfoObject PerkSlot()
    {
        var slot = New<CPerkInfoObject>();
        slot.Icon = Img();
        slot.LockedSprite = new Sprite();
        return slot;
    }

    protected static CEmpireSelectUnlockIcon UnlockIcon()
    {
        var icon = New<CEmpireSelectUnlockIcon>();
        icon.Icon = Img();
        icon.Lock = Img();
        return icon;
    }

    protected static CEquippableItem Item(string name)
    {
        var item = Def<CEquippableItem>(name);
        item.Name = name;
        item.Description = name + " text";
        item.Icon = new Sprite();
        return item;
    }

    // An empire with two priority rewards; an owned one has `unlocked` of its cards and the first reward.
    protected static CRaceDef Empire(bool owned, int unlocked = 3, int available = 12)
    {
        var empire = Def<CRaceDef>("Vyr");
        empire.Name = "VYR HEGEMONY";
        empire.EmpireTechBG = new Sprite();
        empire.GradientColorTop = new Color(1, 0, 0, 1);
        empire.GradientColorBottom = new Color(0, 0, 1, 1);
        empire.PriorityRewards.AddRange(new[] { Item("Cloak"), Item("Warp") });
        empire.UnlockCards = Def<SoCardSetDef>("VyrDeck");
        empire.UnlockCards.Name = "VYR DECK";
        empire.UnlockCards.AvailableCards.AddRange(Enumerable.Range(0, available).Select(i => Def<SoCardDef>("Card" + i)));
        if (owned)
        {
            var info = new CEmpireInfo { Def = empire };
            // With the defaults this copies Card0 to Card2 of twelve; an `unlocked` above
            // `available` just takes every card.
            info.UnlockedCards.Cards.AddRange(empire.UnlockCards.AvailableCards.Take(unlocked));
            info.Rewards.Add(empire.PriorityRewards[0]);
            // Keyed by the asset name "Vyr", not by the display Name.
            Campaign.Empires[empire.name] = info;
        }
        return empire;
    }
}
