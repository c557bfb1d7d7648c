/*
 * Subclasses ScrollAdapter without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class ScrollAdapterHub: ScrollAdapter
{
	public ScrollAdapterHub()
	{

	}
}
