/// <summary>
/// A parameterless callback that xLua can bind to a Lua function.
/// </summary>
[XLua.CSharpCallLua]
public delegate void RaycastNull();
