using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sounds of Resources/Sound/&lt;key&gt; on the Sound object.
/// </summary>
public class AudioController : MonoBehaviour
{
    // 正在使用的音源，键为播放编号
    private Dictionary<long, AudioSource> m_sources = new Dictionary<long, AudioSource>();
    private long m_lastId = 0;

    /// <summary>
    /// Plays the clip on an idle source of this object (a new one when all are busy); gives its
    /// id, or -1 where there is no such clip.
    /// </summary>
    public long onClickSoundPlay(string key, bool loop)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + key);
        if (clip == null)
        {
            return -1;
        }
        AudioSource source = null;
        foreach (KeyValuePair<long, AudioSource> pair in m_sources)
        {
            if (!pair.Value.isPlaying)
            {
                source = pair.Value;
                m_sources.Remove(pair.Key);
                break;
            }
        }
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        source.clip = clip;
        source.loop = loop;
        source.Play();
        m_sources[++m_lastId] = source;
        return m_lastId;
    }

    /// <summary>
    /// Stops the sound that onClickSoundPlay gave this id; an id whose source went on to
    /// another sound is ignored.
    /// </summary>
    public void SoundStopBySoundEffectId(string key, long id)
    {
        AudioSource source;
        if (m_sources.TryGetValue(id, out source))
        {
            source.Stop();
        }
    }
}
