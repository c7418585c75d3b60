// The host's part, which Unity plays in the game: builds a small scene in code, opens the card unlock dialog,
// clicks draw and plays frames until the card has landed in the hand.
using System;
using System.IO;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Creates a named object under an optional parent and adds one component of type T; with a
    /// null parent, SetParent leaves the object at the root.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    static void Main()
    {
        // Each manager sets its Globals field in Awake, which runs as soon as it is added to an
        // active object. That is why Globals.UI, AudioMgr and SequenceMgr are already set when the
        // code below uses them.
        var ui = Make<CUIMgr>("UI");
        Make<CAudioMgr>("Audio");
        Make<CSequenceMgr>("Sequences");
        ui.DeckUI = Make<CDeckUI>("Deck");
        ui.DeckUI.transform.position = new Vector3(800, -400, 0);
        ui.CardHandUI = Make<CCardHandUI>("Hand");
        ui.CardHandUI.transform.position = new Vector3(0, -400, 0);
        // The prefab is a live scene object that Refresh copies with Instantiate. Its face is made
        // a child so that each copy gets a face of its own.
        ui.CardHandUI.CardPrefab = Make<CCardView>("Card");
        ui.CardHandUI.CardPrefab.CardFace = new GameObject("Face");
        ui.CardHandUI.CardPrefab.CardFace.transform.SetParent(ui.CardHandUI.CardPrefab.transform);

        var dialogObject = new GameObject("CardUnlockDialog");
        // The object starts inactive, so the dialog component added next is not awoken until the
        // object is shown.
        dialogObject.SetActive(false);
        var dialog = dialogObject.AddComponent<CCardUnlockDialog>();
        dialog.ScaleHelper = new GameObject("ScaleHelper");
        dialog.Dialog = new GameObject("Dialog");
        dialog.CardView = Make<CCardView>("DialogCard", dialogObject.transform);
        dialog.CardView.CardFace = new GameObject("DialogCardFace");
        dialog.CardView.CardFace.transform.SetParent(dialog.CardView.transform);

        var empire = ScriptableObject.CreateInstance<CRaceDef>();
        // CCampaign keys its empires by the object name, so both name and Name are set.
        empire.name = empire.Name = "Solar Dominion";
        var card = ScriptableObject.CreateInstance<SoCardDef>();
        card.name = "Orbital Strike";
        CCampaign campaign = Globals.Settings.Campaign;
        campaign.SelectedEmpire = empire;
        campaign.Empires[empire.name] = new CEmpireInfo { Def = empire };
        campaign.CurrentCycle = new CCycle { PreferredCard = card };

        dialog.Activate();
        Console.WriteLine("dialog open: " + dialogObject.activeSelf);
        // One frame before the click lets the components added above get their Start.
        Engine.Step(0.5f);
        dialog.OnDraw();
        // Sixty frames of 1/60 s play one second, which is longer than a hand tween of 1/DealSpeed
        // = 0.25 s.
        for (int frame = 0; frame < 60; frame++)
            Engine.Step(1 / 60f);

        Console.WriteLine("hand size: " + Globals.ScreenPlayer.GetCardHand().Cards.Count);
        Console.WriteLine("dialog open: " + dialogObject.activeSelf);
        // This is the same file that CCampaign.Save writes.
        Console.WriteLine("saved campaign: " + File.ReadAllText(Path.Combine(Application.persistentDataPath, "campaign.json")));
    }
}
