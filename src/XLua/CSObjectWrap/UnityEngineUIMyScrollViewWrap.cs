/*
 * Exposes the Unity UI component MyScrollView to Lua scripts through xLua. __Register fills a
 * method table, a getter table and a setter table for the type; every other function here is a
 * static callback that Lua invokes with the scroll view in stack slot 1 and any arguments after
 * it. Each callback finds the ObjectTranslator for the calling Lua state, reads its arguments off
 * the Lua stack, forwards them to the matching C# member, pushes any result back, and returns how
 * many values it left for Lua. A C# exception inside a callback is caught and raised again as a
 * Lua error that carries the full exception text. Lua cannot construct the type, so scripts only
 * reach instances obtained some other way.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using LuaAPI = XLua.LuaDLL.Lua;
    using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
    using MyScrollView = UnityEngine.UI.MyScrollView;

    /// <summary>
    /// Holds no state of its own; every member is static. All Lua states share these callbacks, and
    /// each call looks up the translator for its own state.
    /// </summary>
    public class UnityEngineUIMyScrollViewWrap
    {
        /// <summary>
        /// Must run for a Lua state before scripts there use a MyScrollView. The order is fixed:
        /// BeginObjectRegister leaves the tables on the stack, the RegisterFunc calls fill them,
        /// EndObjectRegister finishes the object side, and only then is the class side registered.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(MyScrollView);
            // The counts 0, 9, 33 and 32 match the registrations below: no metamethods, nine
            // methods, thirty-three getters and thirty-two setters. The getter group has one extra
            // entry because PresentIndex is read-only. Keep these numbers in step when a
            // registration is added or removed.
            Utils.BeginObjectRegister(type, L, translator, 0, 9, 33, 32, -1);

            // Index -3 is the method table. Lua calls these with colon syntax, for example
            // view:ScrollTo(3, 0.5), which puts the scroll view in slot 1. The method name
            // OnItemRander is spelled differently from the onItemRender property registered below,
            // and Lua must use each spelling exactly as written.
            Utils.RegisterFunc(L, -3, "OnItemRander", new LuaCSFunction(_m_OnItemRander));
            Utils.RegisterFunc(L, -3, "IsActive", new LuaCSFunction(_m_IsActive));
            Utils.RegisterFunc(L, -3, "StopMovement", new LuaCSFunction(_m_StopMovement));
            Utils.RegisterFunc(L, -3, "SetLayoutHorizontal", new LuaCSFunction(_m_SetLayoutHorizontal));
            Utils.RegisterFunc(L, -3, "SetLayoutVertical", new LuaCSFunction(_m_SetLayoutVertical));
            Utils.RegisterFunc(L, -3, "BackTop", new LuaCSFunction(_m_BackTop));
            Utils.RegisterFunc(L, -3, "ScrollTo", new LuaCSFunction(_m_ScrollTo));
            Utils.RegisterFunc(L, -3, "ResetList", new LuaCSFunction(_m_ResetList));
            Utils.RegisterFunc(L, -3, "RefreshList", new LuaCSFunction(_m_RefreshList));

            // Index -2 is the getter table, so reading view.numItems in Lua runs _g_get_numItems.
            // PresentIndex appears only in this group, so it has no entry in the setter table.
            Utils.RegisterFunc(L, -2, "PresentIndex", new LuaCSFunction(_g_get_PresentIndex));
            Utils.RegisterFunc(L, -2, "viewport", new LuaCSFunction(_g_get_viewport));
            Utils.RegisterFunc(L, -2, "content", new LuaCSFunction(_g_get_content));
            Utils.RegisterFunc(L, -2, "prefab", new LuaCSFunction(_g_get_prefab));
            Utils.RegisterFunc(L, -2, "numItems", new LuaCSFunction(_g_get_numItems));
            Utils.RegisterFunc(L, -2, "motionType", new LuaCSFunction(_g_get_motionType));
            Utils.RegisterFunc(L, -2, "movementType", new LuaCSFunction(_g_get_movementType));
            Utils.RegisterFunc(L, -2, "elasticity", new LuaCSFunction(_g_get_elasticity));
            Utils.RegisterFunc(L, -2, "inertia", new LuaCSFunction(_g_get_inertia));
            Utils.RegisterFunc(L, -2, "decelerationRate", new LuaCSFunction(_g_get_decelerationRate));
            Utils.RegisterFunc(L, -2, "scrollSensitivity", new LuaCSFunction(_g_get_scrollSensitivity));
            Utils.RegisterFunc(L, -2, "margin", new LuaCSFunction(_g_get_margin));
            Utils.RegisterFunc(L, -2, "fixedCount", new LuaCSFunction(_g_get_fixedCount));
            Utils.RegisterFunc(L, -2, "itemSize", new LuaCSFunction(_g_get_itemSize));
            Utils.RegisterFunc(L, -2, "space", new LuaCSFunction(_g_get_space));
            Utils.RegisterFunc(L, -2, "loop", new LuaCSFunction(_g_get_loop));
            Utils.RegisterFunc(L, -2, "autoAttach", new LuaCSFunction(_g_get_autoAttach));
            Utils.RegisterFunc(L, -2, "attachSnap", new LuaCSFunction(_g_get_attachSnap));
            Utils.RegisterFunc(L, -2, "scaleCurve", new LuaCSFunction(_g_get_scaleCurve));
            Utils.RegisterFunc(L, -2, "scaleAnimation", new LuaCSFunction(_g_get_scaleAnimation));
            Utils.RegisterFunc(L, -2, "horizontalScrollbar", new LuaCSFunction(_g_get_horizontalScrollbar));
            Utils.RegisterFunc(L, -2, "verticalScrollbar", new LuaCSFunction(_g_get_verticalScrollbar));
            Utils.RegisterFunc(L, -2, "horizontalScrollbarVisibility", new LuaCSFunction(_g_get_horizontalScrollbarVisibility));
            Utils.RegisterFunc(L, -2, "verticalScrollbarVisibility", new LuaCSFunction(_g_get_verticalScrollbarVisibility));
            Utils.RegisterFunc(L, -2, "horizontalScrollbarSpacing", new LuaCSFunction(_g_get_horizontalScrollbarSpacing));
            Utils.RegisterFunc(L, -2, "verticalScrollbarSpacing", new LuaCSFunction(_g_get_verticalScrollbarSpacing));
            Utils.RegisterFunc(L, -2, "onValueChanged", new LuaCSFunction(_g_get_onValueChanged));
            Utils.RegisterFunc(L, -2, "onItemRender", new LuaCSFunction(_g_get_onItemRender));
            Utils.RegisterFunc(L, -2, "velocity", new LuaCSFunction(_g_get_velocity));
            Utils.RegisterFunc(L, -2, "normalizedPosition", new LuaCSFunction(_g_get_normalizedPosition));
            Utils.RegisterFunc(L, -2, "horizontalNormalizedPosition", new LuaCSFunction(_g_get_horizontalNormalizedPosition));
            Utils.RegisterFunc(L, -2, "verticalNormalizedPosition", new LuaCSFunction(_g_get_verticalNormalizedPosition));
            Utils.RegisterFunc(L, -2, "ParenForm", new LuaCSFunction(_g_get_ParenForm));

            // Index -1 is the setter table. Writing view.numItems = 20 runs _s_set_numItems with
            // 20 in slot 2. Every name here also has a getter above, under the same name in a
            // separate table.
            Utils.RegisterFunc(L, -1, "viewport", new LuaCSFunction(_s_set_viewport));
            Utils.RegisterFunc(L, -1, "content", new LuaCSFunction(_s_set_content));
            Utils.RegisterFunc(L, -1, "prefab", new LuaCSFunction(_s_set_prefab));
            Utils.RegisterFunc(L, -1, "numItems", new LuaCSFunction(_s_set_numItems));
            Utils.RegisterFunc(L, -1, "motionType", new LuaCSFunction(_s_set_motionType));
            Utils.RegisterFunc(L, -1, "movementType", new LuaCSFunction(_s_set_movementType));
            Utils.RegisterFunc(L, -1, "elasticity", new LuaCSFunction(_s_set_elasticity));
            Utils.RegisterFunc(L, -1, "inertia", new LuaCSFunction(_s_set_inertia));
            Utils.RegisterFunc(L, -1, "decelerationRate", new LuaCSFunction(_s_set_decelerationRate));
            Utils.RegisterFunc(L, -1, "scrollSensitivity", new LuaCSFunction(_s_set_scrollSensitivity));
            Utils.RegisterFunc(L, -1, "margin", new LuaCSFunction(_s_set_margin));
            Utils.RegisterFunc(L, -1, "fixedCount", new LuaCSFunction(_s_set_fixedCount));
            Utils.RegisterFunc(L, -1, "itemSize", new LuaCSFunction(_s_set_itemSize));
            Utils.RegisterFunc(L, -1, "space", new LuaCSFunction(_s_set_space));
            Utils.RegisterFunc(L, -1, "loop", new LuaCSFunction(_s_set_loop));
            Utils.RegisterFunc(L, -1, "autoAttach", new LuaCSFunction(_s_set_autoAttach));
            Utils.RegisterFunc(L, -1, "attachSnap", new LuaCSFunction(_s_set_attachSnap));
            Utils.RegisterFunc(L, -1, "scaleCurve", new LuaCSFunction(_s_set_scaleCurve));
            Utils.RegisterFunc(L, -1, "scaleAnimation", new LuaCSFunction(_s_set_scaleAnimation));
            Utils.RegisterFunc(L, -1, "horizontalScrollbar", new LuaCSFunction(_s_set_horizontalScrollbar));
            Utils.RegisterFunc(L, -1, "verticalScrollbar", new LuaCSFunction(_s_set_verticalScrollbar));
            Utils.RegisterFunc(L, -1, "horizontalScrollbarVisibility", new LuaCSFunction(_s_set_horizontalScrollbarVisibility));
            Utils.RegisterFunc(L, -1, "verticalScrollbarVisibility", new LuaCSFunction(_s_set_verticalScrollbarVisibility));
            Utils.RegisterFunc(L, -1, "horizontalScrollbarSpacing", new LuaCSFunction(_s_set_horizontalScrollbarSpacing));
            Utils.RegisterFunc(L, -1, "verticalScrollbarSpacing", new LuaCSFunction(_s_set_verticalScrollbarSpacing));
            Utils.RegisterFunc(L, -1, "onValueChanged", new LuaCSFunction(_s_set_onValueChanged));
            Utils.RegisterFunc(L, -1, "onItemRender", new LuaCSFunction(_s_set_onItemRender));
            Utils.RegisterFunc(L, -1, "velocity", new LuaCSFunction(_s_set_velocity));
            Utils.RegisterFunc(L, -1, "normalizedPosition", new LuaCSFunction(_s_set_normalizedPosition));
            Utils.RegisterFunc(L, -1, "horizontalNormalizedPosition", new LuaCSFunction(_s_set_horizontalNormalizedPosition));
            Utils.RegisterFunc(L, -1, "verticalNormalizedPosition", new LuaCSFunction(_s_set_verticalNormalizedPosition));
            Utils.RegisterFunc(L, -1, "ParenForm", new LuaCSFunction(_s_set_ParenForm));

            // Closes the object-side registration. It has to come after all the RegisterFunc
            // calls, because those calls write into the tables that BeginObjectRegister left on
            // the stack. The five nulls pass no extra handlers.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Registers the type itself, with __CreateInstance as the function that runs when Lua
            // calls the type as a constructor. The two trailing zeros match the fact that no
            // static getters or setters are registered.
            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The MonoPInvokeCallback attribute lets these static methods be handed to native Lua as
        /// function pointers on ahead-of-time compiled platforms; every callback in this class
        /// carries it. This one always raises a Lua error, so calling MyScrollView(...) from Lua
        /// never produces an object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // The result of luaL_error is returned as the callback's result. Every catch block
            // below uses the same pattern to turn a failure into a Lua error.
            return LuaAPI.luaL_error(L, "UnityEngine.UI.MyScrollView does not have a constructor!");
        }

        /// <summary>
        /// Calls OnItemRander with the index from slot 2 and the Transform from slot 3, and pushes
        /// nothing, so Lua gets no return values. For example, view:OnItemRander(4, itemTransform)
        /// forwards 4 and the transform.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_OnItemRander(IntPtr L)
        {
            // The try wraps the whole call, so any C# exception, including a failed cast of slot 1
            // or slot 3, becomes a Lua error instead of passing back through the native call
            // boundary.
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // FastGetCSObj reads the object in slot 1. The explicit cast throws
                // InvalidCastException if that object is some other C# type. If the lookup yields
                // null, the member call below throws NullReferenceException. Both exceptions reach
                // the catch.
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                int index = LuaAPI.xlua_tointeger(L, 2);
                // GetObject converts slot 3 toward Transform. If the converted value is not a
                // Transform, the cast throws and the call becomes a Lua error before OnItemRander
                // runs.
                UnityEngine.Transform item = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                scrollView.OnItemRander(index, item);
                // Returning zero tells Lua that the call produced no values.
                return 0;
            }
            catch (Exception e)
            {
                // The concatenation calls e.ToString(), so the Lua error message holds the
                // exception type, its message and the C# stack trace after the "c# exception:"
                // prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Forwards IsActive and pushes its bool, so Lua receives true or false as a single return
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_IsActive(IntPtr L)
        {
            try
            {
                // The translator is needed only once here, so it is looked up inline instead of
                // being kept in a local.
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                bool result = scrollView.IsActive();
                LuaAPI.lua_pushboolean(L, result);
                // One value, the boolean pushed just above, is left for Lua.
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// StopMovement takes no arguments besides the scroll view. Extra Lua arguments are ignored
        /// because only slot 1 is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_StopMovement(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.StopMovement();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// SetLayoutHorizontal and SetLayoutVertical are exposed separately, so a script can invoke
        /// either one alone. Each pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetLayoutHorizontal(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.SetLayoutHorizontal();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Same shape as SetLayoutHorizontal: forwards to SetLayoutVertical with no arguments and
        /// returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetLayoutVertical(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.SetLayoutVertical();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Forwards BackTop with no arguments and no results. Any change of scroll state happens
        /// entirely inside MyScrollView.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_BackTop(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.BackTop();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Takes an item index from slot 2 and a duration from slot 3. view:ScrollTo(7, 0.25)
        /// forwards 7 and 0.25f. view:ScrollTo(7) forwards a duration of 0, because lua_tonumber
        /// yields 0 for nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ScrollTo(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                int index = LuaAPI.xlua_tointeger(L, 2);
                // The Lua number is a double and is narrowed to float here, so 0.1 arrives as the
                // float nearest to 0.1.
                float duration = (float)LuaAPI.lua_tonumber(L, 3);
                scrollView.ScrollTo(index, duration);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// ResetList and RefreshList both take only the scroll view and return nothing to Lua. What
        /// each one does with the items is decided inside MyScrollView.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ResetList(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.ResetList();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Forwards RefreshList. Like the other methods that take no arguments, it ignores anything
        /// Lua passes after the scroll view.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_RefreshList(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.RefreshList();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Read-only from Lua, since this getter has no matching setter in __Register. The int is
        /// pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_PresentIndex(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Getters push inside the try and return the count after it, so on success exactly
                // one value is on the stack for Lua.
                LuaAPI.xlua_pushinteger(L, scrollView.PresentIndex);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached only when no exception was thrown; the catch returns its own value instead.
            return 1;
        }

        /// <summary>
        /// Reads the viewport RectTransform and pushes it as the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_viewport(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                // Push is the general path, used here for objects and enums. The numeric and
                // boolean properties in this class use the direct LuaAPI pushes instead.
                translator.Push(L, scrollView.viewport);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Same as the viewport getter, but for the content RectTransform.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_content(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.content);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Pushes prefab, which the matching setter accepts only as a RectTransform.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_prefab(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.prefab);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// numItems is a uint, so it goes out through xlua_pushuint rather than the int push used
        /// for PresentIndex.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_numItems(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.xlua_pushuint(L, scrollView.numItems);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// motionType is a MyScrollView.MotionType enum. The general Push hands it over, and the
        /// setter reads it back with translator.Get&lt;MotionType&gt;.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_motionType(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.motionType);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// movementType uses its own MovementType enum and is pushed the same way as motionType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_movementType(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.movementType);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// elasticity is a float that is widened to double on push, so a stored 0.1f reads in Lua
        /// as about 0.100000001490116, not 0.1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_elasticity(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, scrollView.elasticity);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// inertia goes to Lua as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_inertia(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, scrollView.inertia);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// decelerationRate is pushed as a number. As with every float getter here, after setting
        /// 0.135 the value read back is the nearest float, not exactly 0.135.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_decelerationRate(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, scrollView.decelerationRate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// scrollSensitivity goes to Lua as a plain number, widened from float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_scrollSensitivity(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, scrollView.scrollSensitivity);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// margin is a RectOffset, which is a class rather than a struct, so it goes through the
        /// general Push instead of a struct-specific push.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_margin(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.margin);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// fixedCount is a uint, like numItems, and uses the same unsigned push.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_fixedCount(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.xlua_pushuint(L, scrollView.fixedCount);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// itemSize is a Vector2 struct, so the property read yields a copy taken now. That copy is
        /// sent through the push dedicated to Vector2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_itemSize(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                // PushUnityEngineVector2 is the Vector2-specific path; the object-valued
                // properties use the general Push.
                translator.PushUnityEngineVector2(L, scrollView.itemSize);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// space is a Vector2 and is handled exactly like itemSize.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_space(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, scrollView.space);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// loop is a bool. The setter's truth rule decides what a Lua assignment stores.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_loop(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, scrollView.loop);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// autoAttach is pushed as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_autoAttach(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, scrollView.autoAttach);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// attachSnap holds a MyScrollView.AttachSnap enum and goes out through the general Push.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_attachSnap(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.attachSnap);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// scaleCurve is a bool. scaleAnimation, below, is the property that holds the
        /// AnimationCurve itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_scaleCurve(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, scrollView.scaleCurve);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// scaleAnimation is an AnimationCurve object, pushed through the general Push.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_scaleAnimation(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.scaleAnimation);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Pushes the current horizontal Scrollbar reference held by the view.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_horizontalScrollbar(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.horizontalScrollbar);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Mirrors the horizontal getter, for verticalScrollbar.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_verticalScrollbar(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.verticalScrollbar);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Both visibility getters push a MyScrollView.ScrollbarVisibility enum; one enum type
        /// serves both axes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_horizontalScrollbarVisibility(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.horizontalScrollbarVisibility);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Vertical counterpart of the visibility getter above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_verticalScrollbarVisibility(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.verticalScrollbarVisibility);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Spacing values are floats, pushed as numbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_horizontalScrollbarSpacing(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, scrollView.horizontalScrollbarSpacing);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Vertical counterpart of horizontalScrollbarSpacing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_verticalScrollbarSpacing(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, scrollView.verticalScrollbarSpacing);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Pushes the onValueChanged event object, of type MyScrollView.ScrollRectEvent, so Lua
        /// receives that object itself to work with.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_onValueChanged(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.onValueChanged);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// onItemRender is a MyScrollView.ScrollRenderEvent and is pushed like onValueChanged. It
        /// is a separate member from the OnItemRander method in the method table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_onItemRender(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.onItemRender);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// velocity is read as a Vector2 copy at the moment of the call. To see a later value, the
        /// script must read it again.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_velocity(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, scrollView.velocity);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// normalizedPosition returns both axes in one Vector2; the two getters below return each
        /// axis as a single number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_normalizedPosition(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, scrollView.normalizedPosition);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// horizontalNormalizedPosition is a float, pushed as a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_horizontalNormalizedPosition(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, scrollView.horizontalNormalizedPosition);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// verticalNormalizedPosition is pushed the same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_verticalNormalizedPosition(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, scrollView.verticalNormalizedPosition);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// ParenForm is a Transform. It goes out through the general Push and is written back by
        /// its setter as a Transform.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_ParenForm(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.ParenForm);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Setters read the new value from slot 2, because a Lua assignment passes the object in
        /// slot 1 and the value after it. They return 0 because an assignment yields no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_viewport(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                // The cast throws InvalidCastException when the converted value is not a
                // RectTransform. In that case the assignment fails as a Lua error and the old
                // viewport stays in place, since the exception comes before the store.
                scrollView.viewport = (UnityEngine.RectTransform)translator.GetObject(L, 2, typeof(UnityEngine.RectTransform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same as the viewport setter, but for content.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_content(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.content = (UnityEngine.RectTransform)translator.GetObject(L, 2, typeof(UnityEngine.RectTransform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// prefab is typed as RectTransform here, so whatever Lua passes must convert to a
        /// RectTransform, or the cast throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_prefab(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.prefab = (UnityEngine.RectTransform)translator.GetObject(L, 2, typeof(UnityEngine.RectTransform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Slot 2 is read with xlua_touint to match the uint type of numItems.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_numItems(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.numItems = LuaAPI.xlua_touint(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Enum setters declare the value first and fill it through translator.Get&lt;T&gt;, which
        /// here reads slot 2 as a MotionType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_motionType(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                MyScrollView.MotionType value;
                translator.Get<MyScrollView.MotionType>(L, 2, out value);
                scrollView.motionType = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as motionType, but reading a MovementType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_movementType(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                MyScrollView.MovementType value;
                translator.Get<MyScrollView.MovementType>(L, 2, out value);
                scrollView.movementType = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Narrows the Lua double to float. A missing value becomes 0, because lua_tonumber gives 0
        /// for anything that is neither a number nor a numeric string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_elasticity(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.elasticity = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// lua_toboolean follows Lua truth: only nil and false give false. So view.inertia = 0 sets
        /// inertia to true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_inertia(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.inertia = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Narrowed to float the same way as elasticity. view.decelerationRate = "0.5" also works,
        /// because lua_tonumber converts numeric strings.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_decelerationRate(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.decelerationRate = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// A float setter like the others. Assigning true stores 0, because a boolean is not
        /// numeric.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_scrollSensitivity(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.scrollSensitivity = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// margin takes a RectOffset object; the cast rejects any other type with an
        /// InvalidCastException.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_margin(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.margin = (UnityEngine.RectOffset)translator.GetObject(L, 2, typeof(UnityEngine.RectOffset));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Unsigned read for fixedCount, matching the getter's unsigned push.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_fixedCount(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.fixedCount = LuaAPI.xlua_touint(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Vector2 setters fill a local through translator.Get and then assign it, so the property
        /// receives a complete struct in one step.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_itemSize(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 value;
                translator.Get(L, 2, out value);
                scrollView.itemSize = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same as itemSize: view.space receives the whole Vector2 read from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_space(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 value;
                translator.Get(L, 2, out value);
                scrollView.space = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// view.loop = nil stores false. Any value other than nil or false, including 0 or an empty
        /// table, stores true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_loop(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.loop = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Uses the same truth rule as loop.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_autoAttach(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.autoAttach = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Reads an AttachSnap enum through the same Get&lt;T&gt; pattern as the other enum
        /// setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_attachSnap(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                MyScrollView.AttachSnap value;
                translator.Get<MyScrollView.AttachSnap>(L, 2, out value);
                scrollView.attachSnap = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// scaleCurve takes a boolean under the same truth rule. An AnimationCurve belongs in
        /// scaleAnimation, not here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_scaleCurve(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.scaleCurve = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// scaleAnimation takes the AnimationCurve object from slot 2, after the cast checks its
        /// type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_scaleAnimation(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.scaleAnimation = (UnityEngine.AnimationCurve)translator.GetObject(L, 2, typeof(UnityEngine.AnimationCurve));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Replaces the horizontal Scrollbar reference with the object from slot 2, after the
        /// Scrollbar cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_horizontalScrollbar(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.horizontalScrollbar = (UnityEngine.UI.Scrollbar)translator.GetObject(L, 2, typeof(UnityEngine.UI.Scrollbar));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Vertical counterpart of the setter above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_verticalScrollbar(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.verticalScrollbar = (UnityEngine.UI.Scrollbar)translator.GetObject(L, 2, typeof(UnityEngine.UI.Scrollbar));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Both visibility setters read a ScrollbarVisibility enum through Get&lt;T&gt;.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_horizontalScrollbarVisibility(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                MyScrollView.ScrollbarVisibility value;
                translator.Get<MyScrollView.ScrollbarVisibility>(L, 2, out value);
                scrollView.horizontalScrollbarVisibility = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Vertical counterpart of the visibility setter above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_verticalScrollbarVisibility(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                MyScrollView.ScrollbarVisibility value;
                translator.Get<MyScrollView.ScrollbarVisibility>(L, 2, out value);
                scrollView.verticalScrollbarVisibility = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Spacing is narrowed from double to float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_horizontalScrollbarSpacing(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.horizontalScrollbarSpacing = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Vertical counterpart, with the same narrowing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_verticalScrollbarSpacing(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.verticalScrollbarSpacing = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Assigns a whole ScrollRectEvent object. The value in slot 2 must convert to that event
        /// type, or the cast throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_onValueChanged(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.onValueChanged = (MyScrollView.ScrollRectEvent)translator.GetObject(L, 2, typeof(MyScrollView.ScrollRectEvent));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Assigns the ScrollRenderEvent object from slot 2, replacing the one the onItemRender
        /// getter returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_onItemRender(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.onItemRender = (MyScrollView.ScrollRenderEvent)translator.GetObject(L, 2, typeof(MyScrollView.ScrollRenderEvent));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Writes velocity as a whole Vector2 read from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_velocity(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 value;
                translator.Get(L, 2, out value);
                scrollView.velocity = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Sets both axes at once; the two float setters below set one axis each.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_normalizedPosition(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 value;
                translator.Get(L, 2, out value);
                scrollView.normalizedPosition = value;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Narrowed to float. For example, 0.5 arrives exactly, because it is representable as a
        /// float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_horizontalNormalizedPosition(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.horizontalNormalizedPosition = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same narrowing, for the vertical axis.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_verticalNormalizedPosition(IntPtr L)
        {
            try
            {
                MyScrollView scrollView = (MyScrollView)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                scrollView.verticalNormalizedPosition = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Assigns the Transform from slot 2 to ParenForm after the Transform cast. A value that is
        /// not a Transform raises a Lua error and leaves the old value unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_ParenForm(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MyScrollView scrollView = (MyScrollView)translator.FastGetCSObj(L, 1);
                scrollView.ParenForm = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
