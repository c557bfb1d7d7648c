/*
 * Exposes QRcodeScan's three public fields, data, cameraTexture and txt, to Lua as readable and
 * writable properties, with no methods registered. Each getter pushes the field's current value.
 * Each setter converts stack slot 2 to the field's type and assigns it. C# exceptions are turned
 * into Lua errors with the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class QRcodeScanWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(QRcodeScan);
            // The counts are for metamethods, methods, getters and setters: 0, 0, 3, 3, matching
            // the six RegisterFunc calls below.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 3, 3, -1);
            // -2 selects the getter table and -1 the setter table; the field names repeat once in
            // each.
            Utils.RegisterFunc(L, -2, "data", _g_get_data);
            Utils.RegisterFunc(L, -2, "cameraTexture", _g_get_cameraTexture);
            Utils.RegisterFunc(L, -2, "txt", _g_get_txt);
            Utils.RegisterFunc(L, -1, "data", _s_set_data);
            Utils.RegisterFunc(L, -1, "cameraTexture", _s_set_cameraTexture);
            Utils.RegisterFunc(L, -1, "txt", _s_set_txt);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call whose sole stack value is the class itself constructs. Anything else
                // reaches the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    QRcodeScan instance = new QRcodeScan();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to QRcodeScan constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_data(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                QRcodeScan self = (QRcodeScan)translator.FastGetCSObj(L, 1);
                // data holds the pixels of the latest frame read by the scan loop, pushed to Lua
                // as one array object.
                translator.Push(L, self.data);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_cameraTexture(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                QRcodeScan self = (QRcodeScan)translator.FastGetCSObj(L, 1);
                // Start may already have replaced this field with the RawImage component found on
                // the same GameObject.
                translator.Push(L, self.cameraTexture);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_txt(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                QRcodeScan self = (QRcodeScan)translator.FastGetCSObj(L, 1);
                // txt is the Text that receives the decoded string after a successful scan.
                translator.Push(L, self.txt);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_data(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                QRcodeScan self = (QRcodeScan)translator.FastGetCSObj(L, 1);
                // A value assigned here lasts only until the next scan attempt, which stores a
                // fresh frame in data.
                self.data = (UnityEngine.Color32[])translator.GetObject(L, 2, typeof(UnityEngine.Color32[]));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_cameraTexture(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                QRcodeScan self = (QRcodeScan)translator.FastGetCSObj(L, 1);
                // Assigning a new RawImage after Start does not move the feed; Start gave the
                // camera texture only to the RawImage it held then.
                self.cameraTexture = (UnityEngine.UI.RawImage)translator.GetObject(L, 2, typeof(UnityEngine.UI.RawImage));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_txt(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                QRcodeScan self = (QRcodeScan)translator.FastGetCSObj(L, 1);
                // A Text set here receives the next decoded result. Setting null stops the result
                // from being written, since the scan loop checks for null.
                self.txt = (UnityEngine.UI.Text)translator.GetObject(L, 2, typeof(UnityEngine.UI.Text));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
    }
}
