/*
 * Subclasses LoopScrollItemBehaviour without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using UnityEngine.UI;

public class LoopScrollItemHub: LoopScrollItemBehaviour
{
	public LoopScrollItemHub()
	{

	}
}
