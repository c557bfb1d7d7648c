/*
 * Subclasses LoopHorizontalScrollRect without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using UnityEngine.UI;

public class LoopHorizontalScrollRectHub: LoopHorizontalScrollRect
{
	public LoopHorizontalScrollRectHub()
	{

	}
}
