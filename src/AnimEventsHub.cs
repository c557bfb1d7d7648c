/*
 * Subclasses AnimEvents without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class AnimEventsHub : AnimEvents
{
    public AnimEventsHub()
    {

    }
}
