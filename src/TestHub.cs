/*
 * Subclasses Test without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class TestHub : Test
{
	public TestHub()
	{

	}
}
