/*
 * Subclasses EditMapAll without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class EditMapAllHub : EditMapAll
{
    public EditMapAllHub()
    {

    }
}
