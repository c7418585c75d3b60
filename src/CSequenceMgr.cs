/*
 * Run queues a sequence, and StartWaiting moves queued ones into the running list, playing each as
 * a coroutine through Play. When Play ends, whether normally or after an exception, it removes its
 * sequence and calls StartWaiting again. A sequence with no steps therefore ends inside
 * StartCoroutine and re-enters the loop at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays sequences. One that blocks other sequences runs alone; the waiting ones start after it, highest
/// priority first.
/// </summary>
public class CSequenceMgr : CWizComponent
{
    List<Sequence> mRunning = new List<Sequence>();
    List<Sequence> mWaiting = new List<Sequence>();

    void Awake()
    {
        Globals.SequenceMgr = this;
    }

    public void Run(Sequence inSequence)
    {
        mWaiting.Add(inSequence);
        StartWaiting();
    }

    void StartWaiting()
    {
        while(mWaiting.Count > 0)
        {
            // OrderByDescending is stable, so among equal priorities the earliest queued sequence
            // goes first.
            Sequence next = mWaiting.OrderByDescending(s => s.Priority).First();
            // The loop stops at the first head that cannot start. A non-blocking sequence queued
            // behind a blocking head waits even while nothing blocks it.
            if(mRunning.Exists(s => s.BlocksOtherSequences) || (next.BlocksOtherSequences && mRunning.Count > 0))
                return;

            mWaiting.Remove(next);
            mRunning.Add(next);
            StartCoroutine(Play(next));
        }
    }

    IEnumerator Play(Sequence inSequence)
    {
        IEnumerator steps = inSequence.RunSequence();
        while(true)
        {
            // C# forbids yield inside a try that has a catch, so only MoveNext is guarded. An
            // exception is logged, Recover runs, and the sequence counts as finished.
            try
            {
                if(!steps.MoveNext())
                    break;
            }
            catch(System.Exception e)
            {
                Debug.LogError(e);
                inSequence.Recover();
                break;
            }
            yield return steps.Current;
        }

        mRunning.Remove(inSequence);
        StartWaiting();
    }
}
