/*
 * Shows banner text for disaster events. Announce runs a sequence that blocks map input, play and
 * other sequences. It fades the banner in, spawns an effect on the disaster's condition UI, fades
 * that UI in, and then fades the banner out. Avert, Disaster and Countdown only set the title and
 * return a short fade coroutine, which the caller must run or yield. Every path shares the
 * banner's Fade group and GameObject, and each one leaves the banner inactive at the end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;
using TMPro; 

public class CDisasterAnnounce : MonoBehaviour
{
    /// <summary>
    /// Sequence that keeps a reference to the banner and the disaster condition UI for its
    /// coroutine and its recovery.
    /// </summary>
    public class AnnounceDisasterSequence : Sequence 
    {
        CDisasterAnnounce mAnnounce; 
        CCardConditionUI mUI; 

        public AnnounceDisasterSequence(CDisasterAnnounce inAnnounce, CCardConditionUI inUI) :base(null)
        {
            SetMutexSortOrder(Constants.SequencePriority.Four, true);
            mFlags = Sequence.EFlags.BlocksMapInput | Sequence.EFlags.BlocksPlay | Sequence.EFlags.BlocksOtherSequences;
            mAnnounce = inAnnounce;
            mUI = inUI;

            // The sequence starts itself from the constructor, so Announce only needs to create it
            // and can discard the reference.
            run(); 
        }

        public override IEnumerator RunSequence()
        {
            // Both groups start invisible, so the condition UI appears only after the effect has
            // spawned.
            mAnnounce.Fade.alpha = 0;
            mUI.Fade.alpha = 0;

            mAnnounce.gameObject.SetActive(true);
            // The fade takes 2 seconds while the wait is 1, so the effect spawns halfway through
            // the banner's fade-in.
            mAnnounce.Fade.DOFade(1, 2.0f);
            yield return new WaitForSeconds(1.0f);
            
            GameObject effect = GameObject.Instantiate(mAnnounce.DisasterCardEffect);
            // The effect is parented to the condition UI and given a zero local position and unit
            // scale, so it sits centred on that UI. The whole sequence lasts about 4 seconds.
            effect.transform.SetParent(mUI.transform);
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            
            yield return new WaitForSeconds(1.0f);
            
            mUI.Fade.DOFade(1, 1.0f);
            yield return new WaitForSeconds(1.0f);
            
            mAnnounce.Fade.DOFade(0, 1.0f);
            yield return new WaitForSeconds(1.0f);
            
            mAnnounce.gameObject.SetActive(false);
        }

        /// <summary>
        /// Forces the end state of a normal run: condition UI fully visible, banner transparent and
        /// inactive.
        /// </summary>
        public override void Recover()
        {
            base.Recover();
            
            mUI.Fade.alpha = 1;
            mAnnounce.Fade.alpha = 0;
            mAnnounce.gameObject.SetActive(false);

            Debug.LogError("Sequence Successfully Recovered!");
        }
    }

    public CanvasGroup Fade; 
    public TextMeshProUGUI Title; 


    public GameObject DisasterCardEffect; 
    public string AnnounceText;
    public string AvertText;
    public string CountdownText;

    public void Announce()
    {
        // Takes the first condition UI under the condition list whose condition is a disaster.
        CCardConditionUI mainUI = Globals.UI.CardConditionList.GetComponentsInChildren<CCardConditionUI>().FirstOrDefault(c => { return c.Condition.IsDisaster; });
        if(mainUI == null){
            Debug.LogError("Trying to announce non-existent disaster?"); 
            return; 
        }

        Title.text = AnnounceText; 

        new AnnounceDisasterSequence(this, mainUI); 
    }

    public IEnumerator Avert()
    {
        Title.text = AvertText;

        yield return DisasterTextRoutine(); 
    }

    public IEnumerator Disaster()
    {
        Title.text = Globals.ScreenPlayer.GetDisasterName() + "!";
        yield return DisasterTextRoutine();
    }

    public IEnumerator Countdown()
    {
        CPlayerBehavior behavior = Globals.ScreenPlayer.SpecializedBehaviors.FirstOrDefault(b => { return b is CPlayerBehavior_DisasterEvent; });
        if(behavior != null){
            CPlayerBehavior_DisasterEvent disaster = behavior as CPlayerBehavior_DisasterEvent; 
            // CountdownText is a format string whose {0} receives one less than the time left: a
            // TimeLeft of 3 shows 2.
            Title.text = string.Format(CountdownText, disaster.TimeLeft() - 1);
            yield return DisasterTextRoutine(); 
        }
        else{
            // Without a disaster behaviour the routine yields one frame and shows nothing.
            yield return null; 
        }
    }

    /// <summary>
    /// Fades in over 0.5 seconds, holds until 1 second has passed, fades out over 0.5 seconds, and
    /// then hides the object.
    /// </summary>
    public IEnumerator DisasterTextRoutine()
    {
        Fade.alpha = 0; 
        gameObject.SetActive(true); 
        Fade.DOFade(1, 0.5f);
        yield return new WaitForSeconds(1.0f); 
        Fade.DOFade(0, 0.5f);
        yield return new WaitForSeconds(0.5f);  
        gameObject.SetActive(false);
    }
}
