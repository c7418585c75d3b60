/*
 * Registers itself as Globals.AudioMgr when awoken. RequireComponent makes an AudioSource come
 * along, so AsAudioSource has one to find.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CAudioMgr : CWizComponent
{
    /// <summary>
    /// The AudioSource is looked up on every access rather than cached.
    /// </summary>
    public AudioSource AsAudioSource { get { return GetComponent<AudioSource>(); } }

    void Awake()
    {
        Globals.AudioMgr = this;
    }
}
