/*
 * Subclasses BattleSceneTouchMove without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class BattleSceneTouchMoveHub : BattleSceneTouchMove
{
	public BattleSceneTouchMoveHub()
	{

	}
}
