/// <summary>
/// A parameterless callback that xLua can back with a Lua function.
/// </summary>
[XLua.CSharpCallLua]
public delegate void RaycastMove();
