/*
 * A callback that takes a RaycastHit, which xLua can bind to a Lua function.
 */
using UnityEngine;

[XLua.CSharpCallLua]
public delegate void Raycast(RaycastHit hit);
