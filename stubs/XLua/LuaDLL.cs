// Stand-in for XLua's native API layer (XLua.LuaDLL): the calls the generated binding makes,
// handed to the KeraLua package (Lua 5.4). luaL_error does not raise the error from C#: it
// returns a marked result that the Lua-side wrapper of every registered function raises.
using System;
using System.Runtime.InteropServices;
using KeraLua;

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        /// <summary>
        /// Pushes the error marker and the message; the function returns them as its 2 results.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            lua.GetField(LuaRegistry.Index, "xlua_error");
            lua.PushString(message);
            return 2;
        }

        /// <summary>
        /// A non-number reads as 0.
        /// </summary>
        public static int xlua_tointeger(IntPtr L, int index)
        {
            return (int)KeraLua.Lua.FromIntPtr(L).ToNumber(index);
        }

        public static uint xlua_touint(IntPtr L, int index)
        {
            return (uint)KeraLua.Lua.FromIntPtr(L).ToNumber(index);
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return KeraLua.Lua.FromIntPtr(L).ToNumber(index);
        }

        /// <summary>
        /// By Lua's truth: only nil and false are false.
        /// </summary>
        public static bool lua_toboolean(IntPtr L, int index)
        {
            return KeraLua.Lua.FromIntPtr(L).ToBoolean(index);
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            KeraLua.Lua.FromIntPtr(L).PushBoolean(value);
        }

        public static void lua_pushnumber(IntPtr L, double value)
        {
            KeraLua.Lua.FromIntPtr(L).PushNumber(value);
        }

        public static void xlua_pushinteger(IntPtr L, int value)
        {
            KeraLua.Lua.FromIntPtr(L).PushInteger(value);
        }

        public static void xlua_pushuint(IntPtr L, uint value)
        {
            KeraLua.Lua.FromIntPtr(L).PushInteger(value);
        }
    }
}
