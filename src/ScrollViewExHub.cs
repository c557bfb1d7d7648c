/*
 * Subclasses ScrollViewEx without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using frame8.ScrollRectItemsAdapter.Classic.Examples;

public class ScrollViewExHub: ScrollViewEx
{
	public ScrollViewExHub()
	{

	}
}
