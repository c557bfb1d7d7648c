/*
 * Subclasses LoopVerticalScrollRect without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using UnityEngine.UI;

public class LoopVerticalScrollRectHub : LoopVerticalScrollRect
{
	public LoopVerticalScrollRectHub()
	{

	}
}
