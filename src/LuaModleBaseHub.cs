/*
 * Subclasses LuaModleBase without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class LuaModleBaseHub : LuaModleBase
{
    public LuaModleBaseHub()
    {

    }
}
