/*
 * Subclasses ProgressCtrl without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class ProgressCtrlHub: ProgressCtrl
{
	public ProgressCtrlHub()
	{

	}
}
