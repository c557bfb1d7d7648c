/*
 * Subclasses LinkImageText without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class LinkImageTextHub : LinkImageText {
	public LinkImageTextHub()
	{

	}
}
