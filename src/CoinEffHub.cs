/*
 * Subclasses CoinEff without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class CoinEffHub : CoinEff
{
    public CoinEffHub()
    {

    }
}
