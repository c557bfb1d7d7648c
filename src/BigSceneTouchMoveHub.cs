/*
 * Subclasses BigSceneTouchMove without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class BigSceneTouchMoveHub : BigSceneTouchMove
{
    public BigSceneTouchMoveHub()
    {

    }
}
