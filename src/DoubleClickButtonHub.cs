/*
 * Subclasses DoubleClickButton without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class DoubleClickButtonHub : DoubleClickButton
{
    public DoubleClickButtonHub()
    {

    }
}
