using System;
using UnityEngine;

/// <summary>
/// Plays the sounds of Resources/Sound/&lt;key&gt; on the Sound object.
/// </summary>
public class AudioController : MonoBehaviour
{
    public long onClickSoundPlay(string key, bool loop)
    {
        throw new NotImplementedException("Scene components work: PveVisibleOrInvisible, VisibleControl, AudioPlay, AudioButtonPlay, PathPoint, the extensions, TargetRegionHub, ContinueTipBehaviour");
    }

    public void SoundStopBySoundEffectId(string key, long id)
    {
        throw new NotImplementedException("Scene components work: PveVisibleOrInvisible, VisibleControl, AudioPlay, AudioButtonPlay, PathPoint, the extensions, TargetRegionHub, ContinueTipBehaviour");
    }
}
