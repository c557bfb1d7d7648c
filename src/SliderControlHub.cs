/*
 * Subclasses SliderControl without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class SliderControlHub : SliderControl
{
    public SliderControlHub()
    {

    }
}
