/*
 * Subclasses IsoTools' IsoObject without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using IsoTools;

public class IsoObjectHub: IsoObject
{
	public IsoObjectHub()
	{

	}
}
