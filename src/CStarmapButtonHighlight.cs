/*
 * Animates a starmap button highlight: each time it is enabled it fades in over 0.33 s and the
 * arrows shrink from ArrowDistance to 228×228 over 0.4 s, while the ring spins RingSpeed degrees
 * per second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CStarmapButtonHighlight : CWizComponent 
{
    public CanvasGroup HighlightGroup;
    public Image Ring, Arrows;
    public Vector2 ArrowDistance = new Vector2(300, 300);
    public float RingSpeed = 80f;

    void OnEnable()
    {
        HighlightGroup.alpha = 0.0f;

        Arrows.rectTransform.sizeDelta = ArrowDistance;
        Arrows.rectTransform.DOSizeDelta(new Vector2(228, 228), 0.4f);

        HighlightGroup.DOFade(1.0f, 0.33f);
    }

    void Update()
    {
        Ring.transform.Rotate(new Vector3(0f, 0f, 1f), RingSpeed * Time.deltaTime);
    }
}
