/*
 * Subclasses LuaObjectBaseBehaviour without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class LuaObjectBaseBehaviourHub : LuaObjectBaseBehaviour
{
	public LuaObjectBaseBehaviourHub()
	{

	}
}
