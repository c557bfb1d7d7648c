/*
 * Starts a sound through the Sound object's AudioController when this component starts, looping if
 * m_bloop is set, and stops that playback by its returned id when destroyed.
 */
using UnityEngine;
using XLua;
using UnityEngine.EventSystems;

public class AudioPlay : MonoBehaviour
{
    public string m_strSoundKey = string.Empty;
    public bool m_bloop = false;

    private AudioController m_AudioController = null;
    /// <summary>
    /// Holds -1 until Start stores the id returned for the playback.
    /// </summary>
    private long m_nEffectId = -1;

    void Awake()
    {
        m_AudioController = GameObject.Find("Sound").GetComponent<AudioController>();
    }

    void Start()
    {
        m_nEffectId = m_AudioController.onClickSoundPlay(m_strSoundKey, m_bloop);
    }
    protected void OnDestroy()
    {
        // Skips stopping if no id was stored or the controller is already destroyed.
        if (m_nEffectId != -1 && m_AudioController)
        {
            m_AudioController.SoundStopBySoundEffectId(m_strSoundKey, m_nEffectId);
        }
    }
}
