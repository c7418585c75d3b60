using System.Collections;

/// <summary>
/// A scripted run of game steps, played as a coroutine by the sequence manager once run() is called.
/// </summary>
public class Sequence
{
    [System.Flags]
    public enum EFlags
    {
        BlocksMapInput = 1,
        BlocksPlay = 2,
        BlocksOtherSequences = 4
    }

    protected EFlags mFlags;
    protected CPlayer mOwner;
    Constants.SequencePriority mPriority;

    // The owning player, or null for a sequence of the whole game.
    public Sequence(CPlayer inOwner)
    {
        mOwner = inOwner;
    }

    public Constants.SequencePriority Priority { get { return mPriority; } }
    public bool BlocksOtherSequences { get { return (mFlags & EFlags.BlocksOtherSequences) != 0; } }

    public void SetMutexSortOrder(Constants.SequencePriority inPriority, bool inMutex)
    {
        mPriority = inPriority;
    }

    public void run()
    {
        Globals.SequenceMgr.Run(this);
    }

    public virtual IEnumerator RunSequence()
    {
        yield break;
    }

    // Called when RunSequence fails, to put the game back into a usable state.
    public virtual void Recover()
    {
    }
}
