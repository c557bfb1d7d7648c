/*
 * Subclasses ParticleTarget without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class ParticleTargetHub : ParticleTarget
{
	public ParticleTargetHub()
	{

	}
}
