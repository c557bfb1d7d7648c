using XLua;

/// <summary>
/// What a LuaBehaviour's script table offers C#: update() runs each frame while bUpdate is true.
/// </summary>
[CSharpCallLua]
public interface ILuaBehaviour
{
    bool bUpdate { get; set; }

    void update();
}
