/*
 * Subclasses ScrollbarFixer8 without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using frame8.Logic.Misc.Visual.UI.MonoBehaviours;

public class ScrollbarFixerHub : ScrollbarFixer8
{
	public ScrollbarFixerHub()
	{

	}
}
