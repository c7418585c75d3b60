/*
 * Drives the discard UI: a discard area with particle vortices shown on request, and a discard
 * mode with a warning. The warning stays up until the screen player's hand is back within its
 * maximum size. While discard mode is on, requests for the area are ignored. Update recounts the
 * excess every frame and leaves the mode once there is none.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System.Collections.Generic;

public class CDiscardUI : MonoBehaviour
{
    public CanvasGroup DiscardModeWarning;
    public TextMeshProUGUI DiscardModeText;
    public CanvasGroup DiscardArea;
    public RectTransform DiscardAreaTransform;
    public Image DiscardAreaImage;
    public List<ParticleSystem> DiscardVortex = new List<ParticleSystem>();

    bool mDiscardMode;
    Tween mWarningTween, mAreaTween;

    public void Start(){
        // Vortex emission is switched off at start, so particles play only while the area is
        // shown.
        foreach(ParticleSystem s in DiscardVortex){
            var em = s.emission;
            em.enabled = false; 
        }
    }

    public void RequestDiscardArea(bool wantsDiscard)
    {
        // In discard mode the mode itself controls the area, so outside requests cannot hide it.
        if(mDiscardMode)
            return; 

        ShowDiscardArea(wantsDiscard);
    }

    void ShowDiscardArea(bool wantsDiscard)
    {
        // Any fade still running is stopped, so two fades never pull the alpha in opposite
        // directions.
        if(mAreaTween != null)
            mAreaTween.Kill();
        
        mAreaTween = DiscardArea.DOFade(wantsDiscard ? 1 : 0, 0.5f);
        foreach(ParticleSystem s in DiscardVortex){
            var em = s.emission;
            em.enabled = wantsDiscard; 
        }
    }

    public void OverDiscardArea(bool over)
    {
        DiscardAreaImage.color = Color.white;
    }

    //Lets player choose to discard cards. 
    public void EnterDiscardMode()
    {
        //If this player is already in discard mode, just return
        if(mDiscardMode)
            return;

        DiscardMode(true);
    }
    
    void DiscardMode(bool wantsDiscard)
    {
        mDiscardMode = wantsDiscard; 
        if(mWarningTween != null)
            mWarningTween.Kill(); 

        mWarningTween = DiscardModeWarning.DOFade(wantsDiscard ? 1 : 0, 0.5f); 

        ShowDiscardArea(wantsDiscard);
    }

    void Update () {
	    if(mDiscardMode){
            // Excess cards over the hand limit: 9 cards with a maximum of 7 gives 2, shown as
            // "PLAY OR DISCARD 2 CARDS", while an excess of 1 drops the S.
            int diff = Globals.ScreenPlayer.GetCardHand().Cards.Count - Globals.ScreenPlayer.GetCardHand().MaxCards;
            if(diff <= 0){
                // Leaving the mode also fades the warning and the discard area out.
                DiscardMode(false);
            }else{
                DiscardModeText.text = "HAND SIZE EXCEEDED\nPLAY OR DISCARD " + diff + " CARD" + (diff > 1 ? "S" : string.Empty);
            }
        }
	}
}
