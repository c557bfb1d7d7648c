/*
 * Subclasses UIFocus without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class UIFocusHub : UIFocus
{
    public UIFocusHub()
    {

    }
}
