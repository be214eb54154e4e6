// Replacement for tolua's ToLua, TypeChecker and the Traits tables (not served): moving C# values
// onto and off the Lua stack inside the wraps' callbacks. The Check* calls refuse a value of the
// wrong type with a LuaException, which the wrap's catch turns into a Lua error.
using System;
using System.Globalization;
using KeraLua;

namespace LuaInterface
{
    public static class ToLua
    {
        static LuaState State(IntPtr L, out Lua lua)
        {
            LuaState state = LuaState.Get(L);
            lua = state.Of(L);
            return state;
        }

        internal static LuaException ArgError(IntPtr L, int pos, string expected)
        {
            Lua lua = Lua.FromIntPtr(L);
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, lua.TypeName(lua.Type(pos))));
        }

        /// <summary>Pushes nil, a boolean, a number, a string, a Lua value held by a LuaBaseRef, or the object as userdata.</summary>
        public static void Push(IntPtr L, object obj)
        {
            Lua lua;
            State(L, out lua).Push(lua, obj);
        }

        /// <summary>Pushes the object as userdata whatever its type (nil for null).</summary>
        public static void PushObject(IntPtr L, object obj)
        {
            Lua lua;
            LuaState state = State(L, out lua);
            if (obj == null) lua.PushNil();
            else state.PushUserData(lua, obj);
        }

        public static void PushSealed<T>(IntPtr L, T obj)
        {
            PushObject(L, obj);
        }

        /// <summary>__tostring of the classes: the object's ToString.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object obj = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, obj != null ? obj.ToString() : "null");
            return 1;
        }

        /// <summary>A string or number as a string; nil as null.</summary>
        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.IsNoneOrNil(stackPos)) return null;
            if (!lua.IsStringOrNumber(stackPos)) throw ArgError(L, stackPos, "string");
            return lua.ToString(stackPos, false);
        }

        public static string ToString(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.IsStringOrNumber(stackPos)) return lua.ToString(stackPos, false);
            object obj = ToVarObject(L, stackPos);
            return obj != null ? obj.ToString() : null;
        }

        /// <summary>The object of a userdata; null for anything else.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            Lua lua;
            object obj;
            State(L, out lua).TryGetObject(lua, stackPos, out obj);
            return obj;
        }

        /// <summary>Any Lua value as C#: null, bool, double, string, LuaTable, LuaFunction or the userdata's object.</summary>
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            Lua lua;
            return State(L, out lua).ToVarObject(lua, stackPos);
        }

        /// <summary>nil as null, else a userdata whose object is a type.</summary>
        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            Lua lua;
            LuaState state = State(L, out lua);
            object obj;
            if (lua.IsNoneOrNil(stackPos)) return null;
            if (state.TryGetObject(lua, stackPos, out obj) && type.IsInstanceOfType(obj)) return obj;
            throw ArgError(L, stackPos, type.FullName);
        }

        public static object CheckObject<T>(IntPtr L, int stackPos) where T : class
        {
            return CheckObject(L, stackPos, typeof(T));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        /// <summary>nil as null, a Lua function made into T by DelegateTraits, or a userdata holding a T.</summary>
        public static T CheckDelegate<T>(IntPtr L, int stackPos) where T : Delegate
        {
            Lua lua = Lua.FromIntPtr(L);
            LuaType type = lua.Type(stackPos);
            if (type == LuaType.Nil || type == LuaType.None) return null;
            if (type == LuaType.Function) return DelegateTraits<T>.Create((LuaFunction)ToVarObject(L, stackPos));
            T d = ToObject(L, stackPos) as T;
            if (d == null) throw ArgError(L, stackPos, "delegate " + typeof(T).FullName);
            return d;
        }

        public static T? CheckNullable<T>(IntPtr L, int stackPos) where T : struct
        {
            if (Lua.FromIntPtr(L).IsNoneOrNil(stackPos)) return null;
            Type type = typeof(T);
            if (type == typeof(bool)) return (T)(object)LuaDLL.luaL_checkboolean(L, stackPos);
            if (type == typeof(long)) return (T)(object)LuaDLL.tolua_checkint64(L, stackPos);
            if (type.IsPrimitive) return (T)Convert.ChangeType(LuaDLL.luaL_checknumber(L, stackPos), type, CultureInfo.InvariantCulture);
            return (T)CheckObject(L, stackPos, type);
        }

        /// <summary>A value that Lua gave back, as T (nil as default(T); numbers converted).</summary>
        internal static T ChangeType<T>(object o)
        {
            if (o == null || o is T) return o == null ? default(T) : (T)o;
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum) return (T)Enum.ToObject(type, Convert.ToInt64(o));
            return (T)Convert.ChangeType(o, type, CultureInfo.InvariantCulture);
        }
    }

    public static class TypeChecker
    {
        /// <summary>Whether the value at pos can be taken as T (TypeTraits&lt;T&gt;.Check).</summary>
        public static bool CheckTypes<T>(IntPtr L, int pos)
        {
            return TypeTraits<T>.Check(L, pos);
        }

        /// <summary>Only a userdata holding a value of this enum type.</summary>
        public static bool CheckEnumType(Type type, IntPtr L, int pos)
        {
            object obj = ToLua.ToObject(L, pos);
            return obj != null && obj.GetType() == type;
        }

        /// <summary>nil, a Lua function, or a userdata holding this delegate type.</summary>
        public static bool CheckDelegateType(Type type, IntPtr L, int pos)
        {
            LuaType luaType = Lua.FromIntPtr(L).Type(pos);
            return luaType == LuaType.Nil || luaType == LuaType.Function || type.IsInstanceOfType(ToLua.ToObject(L, pos));
        }

        internal static bool CheckType(Type type, IntPtr L, int pos)
        {
            if (type == typeof(object)) return true;
            switch (Lua.FromIntPtr(L).Type(pos))
            {
                case LuaType.None:
                case LuaType.Nil: return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
                case LuaType.Boolean: return type == typeof(bool);
                case LuaType.Number: return type.IsPrimitive && type != typeof(bool);
                case LuaType.String: return type == typeof(string);
                case LuaType.Table: return type == typeof(LuaTable);
                case LuaType.Function: return type == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(type);
                case LuaType.UserData: return type.IsInstanceOfType(ToLua.ToObject(L, pos));
                default: return false;
            }
        }
    }

    /// <summary>The type check for T that TypeChecker.CheckTypes uses; wraps and DelegateFactory set their own.</summary>
    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check = (L, pos) => TypeChecker.CheckType(typeof(T), L, pos);

        public static void Init(Func<IntPtr, int, bool> check)
        {
            if (check != null) Check = check;
        }
    }

    /// <summary>How a T is pushed; wraps and DelegateFactory set their own.</summary>
    public static class StackTraits<T>
    {
        public static Action<IntPtr, T> Push = (L, value) => ToLua.Push(L, value);
    }

    /// <summary>How a Lua function becomes a T delegate: DelegateFactory.Init gives the maker of each type.</summary>
    public static class DelegateTraits<T>
    {
        static Func<LuaFunction, LuaTable, bool, T> create;

        public static void Init(Func<LuaFunction, LuaTable, bool, T> func)
        {
            create = func;
        }

        public static T Create(LuaFunction func, LuaTable self = null, bool flag = false)
        {
            if (create == null) throw new LuaException("delegate " + typeof(T).FullName + " is not registered with DelegateTraits");
            return create(func, self, flag);
        }
    }
}
