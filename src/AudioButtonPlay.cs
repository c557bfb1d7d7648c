/*
 * Plays a click sound through the AudioController on the scene object named Sound whenever a
 * pointer goes down on this object, but only while a Button on the same object is interactable.
 */
using UnityEngine;
using XLua;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AudioButtonPlay : MonoBehaviour, IPointerDownHandler
{
    public string m_strSoundKey = string.Empty;

    private UnityEngine.UI.Button m_btn;
    private AudioController m_AudioController = null;

    void Awake()
    {
        // Without a Sound object the controller stays null, so onClick plays nothing.
        if (GameObject.Find("Sound"))
        {
            m_AudioController = GameObject.Find("Sound").GetComponent<AudioController>();
        }
        m_btn = this.GetComponent<UnityEngine.UI.Button>();
    }

    public void onClick()
    {
        // The sound fires on pointer down, not on release.
        if (this.m_AudioController && m_btn && m_btn.interactable)
        {
            m_AudioController.onClickSoundPlay(m_strSoundKey, false);
        }
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        onClick();
    }
}
