/// <summary>
/// A callback with two ints that xLua can bind to a Lua function.
/// </summary>
[XLua.CSharpCallLua]
public delegate void SelectGroundCallBack(int x, int y);
