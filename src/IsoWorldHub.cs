/*
 * Subclasses IsoTools' IsoWorld without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using IsoTools;

public class IsoWorldHub : IsoWorld
{
	public IsoWorldHub()
	{

	}
}
