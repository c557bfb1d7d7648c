/*
 * Subclasses DragBagItem without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class DragBagItemHub : DragBagItem
{
    public DragBagItemHub()
    {

    }
}
