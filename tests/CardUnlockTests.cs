using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the card unlock dialog through its two exits: drawing the campaign's preferred card into
/// the hand, or sending it face down to the deck. The constructor places the deck and hand at fixed
/// screen positions, gives the hand and the dialog face-down card views, and starts a cycle whose
/// preferred card is the Orbital Strike definition. Play advances time, so the asserts pin the
/// animation lengths and check that the cleared preferred card reaches the save file.
/// </summary>
public class CardUnlockTests : SceneTest
{
    static readonly string SavePath = Path.Combine(Application.persistentDataPath, "campaign.json");
    readonly SoCardDef mPreferred = Def<SoCardDef>("Orbital Strike");
    readonly CCardUnlockDialog mDialog = New<CCardUnlockDialog>(false);

    public CardUnlockTests()
    {
        var ui = New<CUIMgr>();
        ui.DeckUI = New<CDeckUI>();
        ui.DeckUI.transform.position = new Vector3(800, -400, 0);
        ui.CardHandUI = New<CCardHandUI>();
        ui.CardHandUI.transform.position = new Vector3(0, -400, 0);
        ui.CardHandUI.CardPrefab = FaceDownCard();
        mDialog.transform.position = new Vector3(0, 300, 0);
        mDialog.ScaleHelper = new GameObject();
        mDialog.Dialog = new GameObject();
        mDialog.CardView = FaceDownCard();
        mDialog.CardView.transform.SetParent(mDialog.transform);
        Campaign.CurrentCycle = new CCycle { PreferredCard = mPreferred };
        // Deleting the save first lets the deck test show that nothing is written before its
        // animation ends.
        File.Delete(SavePath);
    }

    static CCardView FaceDownCard()
    {
        var view = New<CCardView>();
        view.CardFace = new GameObject("Face");
        view.CardFace.transform.SetParent(view.transform);
        // The face starts hidden, so the asserts on CardFace.activeSelf show whether the dialog
        // flipped the card.
        view.CardFace.SetActive(false);
        return view;
    }

    [Fact]
    public void ActivateShowsThePreferredCardFaceUpOnce()
    {
        mDialog.Activate();
        Assert.True(mDialog.gameObject.activeSelf);
        Assert.Same(mPreferred, mDialog.CardView.Card.Def);
        Assert.True(mDialog.CardView.CardFace.activeSelf);

        // With the card turned face down, a second Activate leaves it that way, so only the first
        // call flips it.
        mDialog.CardView.SetCardFlipped(false);
        mDialog.Activate();
        Assert.False(mDialog.CardView.CardFace.activeSelf);
    }

    [Fact]
    public void DrawPutsTheCardFaceUpInItsHandSlotAndSaves()
    {
        mDialog.Activate();
        Play(0.5f);
        mDialog.OnDraw();
        // At 0.625 s after Activate, which is 0.125 s after the draw, the dialog is still open;
        // 0.5 s later the card has landed in its hand slot.
        Play(0.125f);
        Assert.True(mDialog.gameObject.activeSelf);
        Play(0.5f);

        CardBase card = Globals.ScreenPlayer.GetCardHand().Cards.Single();
        Assert.Same(mPreferred, card.Def);
        CCardView view = Globals.UI.CardHandUI.FindCardByCardBase(card);
        Assert.True(view.CardFace.activeSelf);
        Assert.Same(Globals.UI.CardHandUI.transform, view.transform.parent);
        Assert.Equal(view.Slot, view.transform.localPosition);
        Assert.False(mDialog.gameObject.activeSelf);
        Assert.Null(Campaign.CurrentCycle.PreferredCard);
        Assert.Contains("\"PreferredCard\":null", File.ReadAllText(SavePath));
    }

    [Fact]
    public void DeckSendsTheCardFaceDownToTheDeckThenCloses()
    {
        mDialog.Activate();
        mDialog.OnDeck();
        Assert.False(mDialog.CardView.CardFace.activeSelf);
        // At 0.625 s the dialog is still open and nothing is saved; the next 0.125 s (0.75 s in
        // all) puts the card on the deck position, closes the dialog and writes the save.
        Play(0.625f);
        Assert.True(mDialog.gameObject.activeSelf);
        Assert.False(File.Exists(SavePath));

        Play(0.125f);
        Assert.Equal(Globals.UI.DeckUI.transform.position, mDialog.CardView.transform.position);
        Assert.False(mDialog.gameObject.activeSelf);
        Assert.Contains("\"PreferredCard\":null", File.ReadAllText(SavePath));
    }
}
