/*
 * Hides the HeroUI and Model nodes when IsVisibleFrom reports the sprite unseen by the main
 * camera, restoring them when it returns, and tells the root via an onFrameEvent message.
 */
using UnityEngine;

public class VisibleControl : MonoBehaviour
{
	private GameObject m_HeroUINode;
	private GameObject m_ModelNode;
	private GameObject m_OjbectRoot;
	private SpriteRenderer m_renderer;
	private bool m_bShow = true;

	// Use this for initialization
	void Start ()
	{
		// Needs a grandparent with HeroUI and Model children, or Start throws.
		m_HeroUINode = transform.parent.parent.Find ("HeroUI").gameObject;
		m_ModelNode = transform.parent.parent.Find ("Model").gameObject;
		m_OjbectRoot = transform.parent.parent.gameObject;
		m_renderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A missing renderer or camera falls through to the show branch.
		if (m_renderer && Camera.main && !m_renderer.IsVisibleFrom(Camera.main))
		{
			// m_bShow limits toggling and messaging to visibility changes, not every frame.
			if (m_bShow)
			{
				m_HeroUINode.SetActive (false);
				m_ModelNode.SetActive (false);
				m_OjbectRoot.SendMessage ("onFrameEvent", "HideModel");
			}
			m_bShow = false;
		}
		else
		{
			if (!m_bShow)
			{
				m_HeroUINode.SetActive (true);
				m_ModelNode.SetActive (true);
				m_OjbectRoot.SendMessage ("onFrameEvent", "ShowModel");

			}
			m_bShow = true;
		}
	}
}
