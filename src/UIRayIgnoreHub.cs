/*
 * Subclasses UIRayIgnore without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class UIRayIgnoreHub : UIRayIgnore
{
    public UIRayIgnoreHub()
    {

    }
}
