/*
 * Subclasses MapDataLoad without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class MapDataLoadHub : MapDataLoad
{
	public MapDataLoadHub()
	{

	}
}
