using UnityEngine;
using XLua;

/// <summary>
/// Runs the script Resources/Lua/&lt;name&gt; in its own environment, which falls back to the Lua
/// globals and gets this component as "target".
/// </summary>
public class LuaBehaviour : MonoBehaviour
{
    public static LuaEnv luaEnv = new LuaEnv();

    protected LuaTable m_scriptEnv;
    protected ILuaBehaviour m_InterfaceObject;

    public virtual void Awake()
    {
        m_scriptEnv = luaEnv.NewTable();
        LuaTable meta = luaEnv.NewTable();
        meta.Set("__index", luaEnv.Global);
        m_scriptEnv.SetMetaTable(meta);
        meta.Dispose();
        m_scriptEnv.Set("target", this);
        LoadRes(string.Empty);
    }

    /// <summary>
    /// An empty name loads the script named after the class.
    /// </summary>
    public void LoadRes(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            name = GetType().Name;
        }
        TextAsset script = Resources.Load<TextAsset>("Lua/" + name);
        if (script == null)
        {
            Debug.LogErrorFormat("No Lua script {0}", name);
            return;
        }
        luaEnv.DoString(script.text, name, m_scriptEnv);
        m_InterfaceObject = m_scriptEnv.Cast<ILuaBehaviour>();
        exLuaInface();
    }

    /// <summary>
    /// Subclasses fetch their script functions here.
    /// </summary>
    protected virtual void exLuaInface()
    {
    }

    public virtual void Update()
    {
        if (m_InterfaceObject != null && m_InterfaceObject.bUpdate)
        {
            m_InterfaceObject.update();
        }
    }

    public virtual void OnDestroy()
    {
        destroy();
    }

    protected void destroy()
    {
        m_InterfaceObject = null;
        if (m_scriptEnv != null)
        {
            m_scriptEnv.Dispose();
            m_scriptEnv = null;
        }
    }
}
