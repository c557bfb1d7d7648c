/*
 * Subclasses LuaBehaviour without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class LuaBehaviourHub : LuaBehaviour
{
    public LuaBehaviourHub()
    {

    }
}
