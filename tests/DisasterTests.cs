using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the disaster announcement dialog and the sequence queue behind it. The constructor builds
/// a sequence manager, a UI manager with an empty condition list, and the dialog's fade group,
/// title, particle prefab and three title texts. Condition adds a row to that list, flagged as a
/// disaster or not. Play advances time, so the asserts pin the fade and banner lengths, and the
/// Step subclass checks blocking and priority order.
/// </summary>
public class DisasterTests : SceneTest
{
    readonly CDisasterAnnounce mAnnounce = New<CDisasterAnnounce>(false);

    public DisasterTests()
    {
        New<CSequenceMgr>();
        New<CUIMgr>().CardConditionList = new GameObject("Conditions");
        mAnnounce.Fade = New<CanvasGroup>();
        mAnnounce.Title = Text();
        mAnnounce.DisasterCardEffect = New<ParticleSystem>().gameObject;
        mAnnounce.AnnounceText = "DISASTER INBOUND";
        mAnnounce.AvertText = "DISASTER AVERTED";
        mAnnounce.CountdownText = "{0} TURNS LEFT";
    }

    CCardConditionUI Condition(bool disaster)
    {
        var ui = New<CCardConditionUI>();
        ui.transform.SetParent(Globals.UI.CardConditionList.transform);
        ui.Fade = New<CanvasGroup>();
        ui.Condition = Def<CGameCondition>("Condition");
        ui.Condition.IsDisaster = disaster;
        return ui;
    }

    [Fact]
    public void AnnounceRunsAsASequenceOnTheDisasterCondition()
    {
        CCardConditionUI other = Condition(false), disaster = Condition(true);
        mAnnounce.Announce();
        Assert.True(mAnnounce.gameObject.activeSelf);
        Assert.Equal("DISASTER INBOUND", mAnnounce.Title.text);
        Assert.Equal(0, disaster.Fade.alpha);
        // After 1 s the dialog's group is at half alpha, and one copy of the particle prefab sits
        // at the origin of the disaster row only.
        Play(1);
        Assert.Equal(0.5f, mAnnounce.Fade.alpha);
        ParticleSystem effect = Assert.Single(disaster.GetComponentsInChildren<ParticleSystem>());
        Assert.Equal(Vector3.zero, effect.transform.localPosition);
        Assert.Empty(other.GetComponentsInChildren<ParticleSystem>());

        // By 3 s the disaster row is fully shown, but the dialog stays up until 4 s.
        Play(2);
        Assert.Equal(1, disaster.Fade.alpha);
        Assert.True(mAnnounce.gameObject.activeSelf);
        Play(1);
        Assert.False(mAnnounce.gameObject.activeSelf);
    }

    [Fact]
    public void AnnounceWithoutADisasterLogsAndAFailedSequenceRecovers()
    {
        // Debug.LogError writes to Console.Error here, so swapping the writer captures the logged
        // errors.
        TextWriter stderr = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        CCardConditionUI other = Condition(false);
        mAnnounce.Announce();
        Assert.Contains("non-existent disaster", log.ToString());
        Assert.False(mAnnounce.gameObject.activeSelf);

        CCardConditionUI disaster = Condition(true);
        // With no particle prefab the sequence fails; the asserts below show it logs its recovery
        // and still brings the row in and closes the dialog within 1 s.
        mAnnounce.DisasterCardEffect = null;
        mAnnounce.Announce();
        Play(1);
        Assert.Contains("Sequence Successfully Recovered!", log.ToString());
        Assert.Equal(1, disaster.Fade.alpha);
        Assert.False(mAnnounce.gameObject.activeSelf);
        Console.SetError(stderr);
    }

    [Fact]
    public void BannersShowTheirTitleThenHide()
    {
        var host = New<CWizComponent>();
        var disaster = New<CPlayerBehavior_DisasterEvent>();
        disaster.DisasterName = "SUPERNOVA";
        disaster.TurnsUntilDisaster = 3;
        var titles = new List<string>();
        // Starts one banner coroutine, records the title it sets straight away and checks that the
        // banner is gone 1.5 s later.
        void Banner(IEnumerator routine)
        {
            host.StartCoroutine(routine);
            titles.Add(mAnnounce.Title.text);
            Assert.True(mAnnounce.gameObject.activeSelf);
            Play(1.5f);
            Assert.False(mAnnounce.gameObject.activeSelf);
        }

        Banner(mAnnounce.Avert());
        Globals.ScreenPlayer.SpecializedBehaviors.Add(disaster);
        Banner(mAnnounce.Disaster());
        // With TurnsUntilDisaster at 3 the countdown shows 2, and the disaster banner is the
        // behavior's name with an exclamation mark.
        Banner(mAnnounce.Countdown());
        Assert.Equal(new[] { "DISASTER AVERTED", "SUPERNOVA!", "2 TURNS LEFT" }, titles);

        Globals.ScreenPlayer.SpecializedBehaviors.Clear();
        // Without a disaster behavior the countdown neither shows the dialog nor changes the
        // title.
        host.StartCoroutine(mAnnounce.Countdown());
        Assert.False(mAnnounce.gameObject.activeSelf);
        Assert.Equal("2 TURNS LEFT", mAnnounce.Title.text);
    }

    class Step : Sequence
    {
        readonly List<string> mLog;
        readonly string mName;

        /// <summary>
        /// Calling run() in the constructor queues the step as soon as it is made; assigning mFlags
        /// replaces any flags set so far.
        /// </summary>
        public Step(List<string> inLog, string inName, Constants.SequencePriority inPriority, bool inBlocks) : base(null)
        {
            mLog = inLog;
            mName = inName;
            SetMutexSortOrder(inPriority, false);
            if (inBlocks)
                mFlags = EFlags.BlocksOtherSequences;
            run();
        }

        public override IEnumerator RunSequence()
        {
            mLog.Add(mName);
            yield return new WaitForSeconds(1);
        }
    }

    [Fact]
    public void ABlockingSequenceRunsAloneAndTheWaitingOnesFollowByPriority()
    {
        var log = new List<string>();
        new Step(log, "blocker", Constants.SequencePriority.One, true);
        new Step(log, "low", Constants.SequencePriority.One, false);
        new Step(log, "high", Constants.SequencePriority.Three, false);
        // The blocker runs at once and holds both others back. When it ends after 1 s both run,
        // Three ahead of One, against their creation order.
        Assert.Equal(new[] { "blocker" }, log);
        Play(1);
        Assert.Equal(new[] { "blocker", "high", "low" }, log);
    }
}
