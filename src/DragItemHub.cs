/*
 * Subclasses DragItem without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class DragItemHub : DragItem
{
    public DragItemHub()
    {

    }
}
