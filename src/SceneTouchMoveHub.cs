/*
 * Subclasses SceneTouchMove without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class SceneTouchMoveHub : SceneTouchMove
{
	public SceneTouchMoveHub()
	{

	}
}
