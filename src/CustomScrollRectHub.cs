/*
 * Subclasses CustomScrollRect without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using UnityEngine.UI;

public class CustomScrollRectHub: CustomScrollRect
{
	public CustomScrollRectHub()
	{

	}
}
