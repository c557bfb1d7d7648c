// Stand-in for xLua: LuaEnv, one Lua 5.4 state (KeraLua) with the CS table and typeof that reach C#.
using System;
using System.Text;
using KeraLua;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        // Runs once per state. Every C# function reaches Lua wrapped by wrap(): it returns the
        // sentinel E and a message where it failed, and the wrapper raises that as a Lua error.
        private const string Bootstrap = @"
local E, P = ...
local select, error, rawget, rawset, setmetatable, tostring = select, error, rawget, rawset, setmetatable, tostring
local function ret(...) if (...) == E then error((select(2, ...)), 0) end return ... end
local function wrap(f) return function(...) return ret(f(...)) end end
local function wrapall(t) for k, f in pairs(t) do t[k] = wrap(f) end end
wrapall(P)
local ids = setmetatable({}, {__mode = 'k'})
local H = {cache = setmetatable({}, {__mode = 'v'})}
function H.get(t, k) return t[k] end
function H.set(t, k, v) t[k] = v end
function H.callm(t, k, ...) return t[k](t, ...) end
-- res(k) gives the C# method, getter and setter named k; each table caches its answer, false for none
local function lazy(res, m, g, s)
  res = wrap(res)
  local mt = {__index = function(t, k)
    if k == nil then return nil end
    local fm, fg, fs = res(k)
    rawset(m, k, fm and wrap(fm) or false) rawset(g, k, fg and wrap(fg) or false) rawset(s, k, fs and wrap(fs) or false)
    return rawget(t, k)
  end}
  setmetatable(m, mt) setmetatable(g, mt) setmetatable(s, mt)
end
function H.mkmeta(name, meta, methods, getters, setters, base, res)
  wrapall(meta) wrapall(methods) wrapall(getters) wrapall(setters)
  if res then lazy(res, methods, getters, setters) end
  local bi, bn = base and base.__index, base and base.__newindex
  meta.__index = function(o, k)
    local v = methods[k] if v then return v end
    v = getters[k] if v then return v(o) end
    if bi then return bi(o, k) end
  end
  meta.__newindex = function(o, k, v, of)
    local s = setters[k] if s then return s(o, v) end
    if bn then return bn(o, k, v, of or name) end
    error('no field ' .. tostring(k) .. ' to set in ' .. (of or name), 2)
  end
  return meta
end
function H.mkcls(id, name, cls, cm, sg, ss, res)
  wrapall(cls) wrapall(cm) wrapall(sg) wrapall(ss)
  local sm = {}
  if res then lazy(res, sm, sg, ss) end
  cm.__index = function(t, k)
    local v = sm[k] if v then return v end
    v = sg[k] if v then return v() end
  end
  cm.__newindex = function(t, k, v)
    local s = ss[k] if s then return s(v) end
    error('no static field ' .. tostring(k) .. ' to set in ' .. name, 2)
  end
  ids[cls] = id
  return setmetatable(cls, cm)
end
local function ns(path)
  return setmetatable({}, {__index = function(t, k)
    if type(k) ~= 'string' then return nil end
    local full = path and path .. '.' .. k or k
    local c = P.cls(full)
    if c == true then c = ns(full) end
    rawset(t, k, c)
    return c
  end})
end
CS = ns(nil)
function typeof(c) return P.type(ids[c]) end
return H
";

        internal KeraLua.Lua L;
        internal ObjectTranslator translator;
        private LuaTable m_Global;

        public LuaEnv()
        {
            L = new KeraLua.Lua(true);
            L.Encoding = Encoding.UTF8;
            translator = ObjectTranslatorPool.Instance.Add(this);
            LoadChunk(Bootstrap, "xlua");
            L.PushLightUserData(ObjectTranslator.Sentinel);
            L.NewTable();
            Utils.RegisterFunc(L.Handle, -1, "cls", ObjectTranslator.ClassOf);
            Utils.RegisterFunc(L.Handle, -1, "type", ObjectTranslator.TypeOf);
            translator.PCall(L, 2, 1);
            translator.helpersRef = L.Ref(LuaRegistry.Index);
            L.PushGlobalTable();
            m_Global = new LuaTable(L.Ref(LuaRegistry.Index), this);
        }

        public LuaTable Global
        {
            get { return m_Global; }
        }

        public LuaTable NewTable()
        {
            L.NewTable();
            return new LuaTable(L.Ref(LuaRegistry.Index), this);
        }

        private void LoadChunk(string chunk, string chunkName)
        {
            if (L.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK)
            {
                string message = L.ToString(-1, false);
                L.Pop(1);
                throw new LuaException(message);
            }
        }

        /// <summary>Runs the chunk with env as its _ENV (the globals where null); gives its results.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int top = L.GetTop();
            LoadChunk(chunk, chunkName);
            if (env != null)
            {
                env.Push(L);
                L.SetUpValue(-2, 1);
            }
            translator.PCall(L, 0, -1);
            object[] results = new object[L.GetTop() - top];
            for (int i = 0; i < results.Length; i++)
                results[i] = translator.GetObject(L.Handle, top + 1 + i, typeof(object));
            L.SetTop(top);
            return results;
        }

        public void Dispose()
        {
            // Unlike xLua, whose Dispose throws while C# still holds delegates bound to Lua
            // functions, this stub just closes the state, and a second call does nothing.
            if (L == null)
                return;
            IntPtr handle = L.Handle;
            L.Close();
            ObjectTranslatorPool.Instance.Remove(handle);
            L = null;
        }
    }
}
