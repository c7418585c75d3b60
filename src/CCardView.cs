/*
 * Views one CardBase, the one SetCard binds. SetCardFlipped shows or hides the face. MoveTo
 * reparents the card and tweens it to the Slot that CCardHandUI.Refresh gives it.
 */
using UnityEngine;
using DG.Tweening;

public class CCardView : CWizComponent
{
    public GameObject CardFace;
    public CardBase Card;
    // Its place in the hand, local to the hand.
    public Vector3 Slot;

    public void SetCard(CardBase inCard)
    {
        Card = inCard;
    }

    public void SetCardFlipped(bool inFaceUp)
    {
        CardFace.SetActive(inFaceUp);
    }

    public void MoveTo(Transform inFrom, Transform inParent, float inTime)
    {
        transform.SetParent(inParent);
        // Setting the position after reparenting starts the card at inFrom's world position before
        // the tween runs.
        transform.position = inFrom.position;
        transform.DOLocalMove(Slot, inTime);
    }
}
