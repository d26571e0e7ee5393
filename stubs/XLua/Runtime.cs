// Stand-in for XLua's runtime (LuaEnv, ObjectTranslator, Utils), over the KeraLua package. C#
// objects reach Lua as userdata handles, one per object; the first push of a type runs its
// generated binding's __Register (XLua.CSObjectWrap.<full name without dots>Wrap). Enums travel as
// integers and Vector2 as a table {x=..., y=...}.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    /// <summary>
    /// Marks a method that native code calls back.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();
        internal readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        /// <summary>
        /// The translator of L's Lua state, from any thread of it.
        /// </summary>
        public ObjectTranslator Find(IntPtr L)
        {
            return translators[KeraLua.Lua.FromIntPtr(L).MainThread.Handle];
        }
    }

    public class ObjectTranslator
    {
        private readonly List<object> objects = new List<object>();
        private readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        /// <summary>
        /// The object of a handle; null for anything else.
        /// </summary>
        public object FastGetCSObj(IntPtr L, int index)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            return lua.Type(index) == LuaType.UserData ? objects[Marshal.ReadInt32(lua.ToUserData(index))] : null;
        }

        /// <summary>
        /// The object of a handle if it is of that type; else null.
        /// </summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            object obj = FastGetCSObj(L, index);
            return type.IsInstanceOfType(obj) ? obj : null;
        }

        public void Push(IntPtr L, object obj)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            if (obj == null)
            {
                lua.PushNil();
                return;
            }
            if (obj is Enum)
            {
                lua.PushInteger(Convert.ToInt64(obj));
                return;
            }
            if (handles.TryGetValue(obj, out int handle))
            {
                lua.GetField(LuaRegistry.Index, "xlua_objects");
                lua.RawGetInteger(-1, handle);
                lua.Remove(-2);
                return;
            }
            handle = objects.Count;
            objects.Add(obj);
            handles[obj] = handle;
            Type type = obj.GetType();
            if (lua.GetMetaTable(type.FullName) == LuaType.Nil)
            {
                lua.Pop(1);
                Type wrap = type.Assembly.GetType("XLua.CSObjectWrap." + type.FullName.Replace(".", "").Replace("+", "") + "Wrap");
                if (wrap != null)
                {
                    wrap.GetMethod("__Register").Invoke(null, new object[] { L });
                }
                else
                {
                    lua.NewMetaTable(type.FullName);
                    lua.Pop(1);
                }
                lua.GetMetaTable(type.FullName);
            }
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), handle);
            lua.Insert(-2);
            lua.SetMetaTable(-2);
            lua.GetField(LuaRegistry.Index, "xlua_objects");
            lua.PushCopy(-2);
            lua.RawSetInteger(-2, handle);
            lua.Pop(1);
        }

        public void PushUnityEngineVector2(IntPtr L, Vector2 value)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            lua.CreateTable(0, 2);
            lua.PushNumber(value.x);
            lua.SetField(-2, "x");
            lua.PushNumber(value.y);
            lua.SetField(-2, "y");
        }

        /// <summary>
        /// An enum from a number, or a Vector2 from a table {x=..., y=...}.
        /// </summary>
        public void Get<T>(IntPtr L, int index, out T value)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            if (typeof(T).IsEnum)
            {
                value = (T)Enum.ToObject(typeof(T), (long)lua.ToNumber(index));
                return;
            }
            if (!lua.IsTable(index))
            {
                throw new InvalidCastException("a table {x=..., y=...} expected for " + typeof(T).Name);
            }
            index = lua.AbsIndex(index);
            lua.PushString("x");
            lua.RawGet(index);
            lua.PushString("y");
            lua.RawGet(index);
            value = (T)(object)new Vector2((float)lua.ToNumber(-2), (float)lua.ToNumber(-1));
            lua.Pop(2);
        }
    }

    public static class Utils
    {
        /// <summary>
        /// Delegates handed to native code, kept from the collector.
        /// </summary>
        private static readonly List<LuaFunction> kept = new List<LuaFunction>();

        /// <summary>
        /// Leaves the type's metatable, then its method, getter and setter tables on the stack.
        /// </summary>
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            lua.NewMetaTable(type.FullName);
            lua.CreateTable(0, method_count);
            lua.CreateTable(0, getter_count);
            lua.CreateTable(0, setter_count);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaCSFunction func)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            idx = lua.AbsIndex(idx);
            PushWrapped(lua, func);
            lua.SetField(idx, name);
        }

        /// <summary>
        /// Gives the metatable __index and __newindex over the three tables and pops all four.
        /// </summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaCSFunction csIndexer, LuaCSFunction csNewIndexer, Type base_type, LuaCSFunction arrayIndexer, LuaCSFunction arrayNewIndexer)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            lua.GetField(LuaRegistry.Index, "xlua_meta");
            lua.Insert(-5);
            lua.Call(4, 0);
        }

        /// <summary>
        /// Leaves the class table on the stack; calling it runs the creator.
        /// </summary>
        public static void BeginClassRegister(Type type, IntPtr L, LuaCSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            lua.NewTable();
            lua.NewTable();
            PushWrapped(lua, creator);
            lua.SetField(-2, "__call");
            lua.SetMetaTable(-2);
        }

        /// <summary>
        /// Puts the class table at CS.&lt;full name&gt; and pops it.
        /// </summary>
        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            string[] names = type.FullName.Split('.');
            lua.GetGlobal("CS");
            for (int i = 0; i < names.Length - 1; i++)
            {
                if (lua.GetField(-1, names[i]) == LuaType.Nil)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushCopy(-1);
                    lua.SetField(-3, names[i]);
                }
                lua.Remove(-2);
            }
            lua.Insert(-2);
            lua.SetField(-2, names[names.Length - 1]);
            lua.Pop(1);
        }

        /// <summary>
        /// Pushes the function wrapped in Lua, so that a marked result becomes error().
        /// </summary>
        internal static void PushWrapped(KeraLua.Lua lua, LuaCSFunction func)
        {
            lua.GetField(LuaRegistry.Index, "xlua_wrap");
            PushFunction(lua, new LuaFunction(func));
            lua.Call(1, 1);
        }

        internal static void PushFunction(KeraLua.Lua lua, LuaFunction func)
        {
            kept.Add(func);
            lua.PushCFunction(func);
        }
    }

    /// <summary>
    /// The global table, as the host sets values in it.
    /// </summary>
    public class LuaTable
    {
        private readonly LuaEnv env;

        internal LuaTable(LuaEnv env)
        {
            this.env = env;
        }

        public void Set(string name, object value)
        {
            env.translator.Push(env.lua.Handle, value);
            env.lua.SetGlobal(name);
        }
    }

    public class LuaEnv : IDisposable
    {
        /// <summary>
        /// The error marker, the wrapper of registered functions, the maker of a type's __index and
        /// __newindex, and print writing through the program's standard output.
        /// </summary>
        private const string Helpers = @"
local write = ...
local marker = {}
local function check(first, ...)
    if rawequal(first, marker) then
        error((...), 0)
    end
    return first, ...
end
local function wrap(f)
    return function(...)
        return check(f(...))
    end
end
local function meta(mt, methods, getters, setters)
    mt.__index = function(obj, key)
        local getter = getters[key]
        if getter then
            return getter(obj)
        end
        return methods[key]
    end
    mt.__newindex = function(obj, key, value)
        setters[key](obj, value)
    end
end
print = function(...)
    local parts = table.pack(...)
    for i = 1, parts.n do
        parts[i] = tostring(parts[i])
    end
    write(table.concat(parts, '\t'))
end
return marker, wrap, meta";

        internal readonly KeraLua.Lua lua = new KeraLua.Lua();
        internal readonly ObjectTranslator translator = new ObjectTranslator();

        public LuaEnv()
        {
            ObjectTranslatorPool.Instance.translators[lua.Handle] = translator;
            lua.LoadString(Helpers);
            Utils.PushFunction(lua, WriteLine);
            lua.PCall(1, 3, 0);
            lua.SetField((int)LuaRegistry.Index, "xlua_meta");
            lua.SetField((int)LuaRegistry.Index, "xlua_wrap");
            lua.SetField((int)LuaRegistry.Index, "xlua_error");
            lua.NewTable();
            lua.SetField((int)LuaRegistry.Index, "xlua_objects");
            lua.NewTable();
            lua.SetGlobal("CS");
            Global = new LuaTable(this);
        }

        public LuaTable Global { get; private set; }

        /// <summary>
        /// Runs a chunk; a Lua error becomes an exception with its message.
        /// </summary>
        public void DoString(string chunk)
        {
            bool failed = lua.DoString(chunk);
            string message = failed ? lua.ToString(-1, false) : null;
            lua.SetTop(0);
            if (failed)
            {
                throw new Exception(message);
            }
        }

        public void Dispose()
        {
            ObjectTranslatorPool.Instance.translators.Remove(lua.Handle);
            lua.Close();
        }

        private static int WriteLine(IntPtr L)
        {
            Console.WriteLine(KeraLua.Lua.FromIntPtr(L).ToString(1, false));
            return 0;
        }
    }
}
