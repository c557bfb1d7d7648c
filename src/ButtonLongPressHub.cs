/*
 * Subclasses ButtonLongPress without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using UnityEngine.UI;

public class ButtonLongPressHub: ButtonLongPress
{
    public ButtonLongPressHub()
    {

    }
}
