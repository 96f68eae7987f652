/*
 * Binds one ForgePanel instance to Lua through xLua. Each static function takes the Lua state,
 * finds the ObjectTranslator for it, reads the panel from stack slot 1 and any arguments from slot
 * 2 onward, and returns how many values it left on the Lua stack. __CreateInstance builds a new
 * panel, the _m_ functions forward method calls, the _g_get_ functions push a field's value and
 * the _s_set_ functions assign one from slot 2. C# exceptions caught in the try blocks reach Lua
 * as errors prefixed "c# exception:". A call whose arguments fit no form raises an "invalid
 * arguments" error.
 */
namespace CSObjectWrap
{
    using XLua;
    using System;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;

    public partial class ForgePanelWrap
    {
        /// <summary>
        /// Constructor entry for Lua. It accepts only a call that leaves exactly one value on the
        /// stack, so any extra argument skips the branch and ends in the invalid-arguments error
        /// below.
        /// </summary>
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                // Unlike the method wrappers, the translator lookup sits inside the try here, so
                // an exception from it is also reported to Lua.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					ForgePanel __cl_gen_ret = new ForgePanel();
					// The new panel is pushed as the single result, which is why 1 is returned.
					translator.Push(L, __cl_gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				// Concatenation calls the exception's ToString, so Lua receives the type, message
				// and stack trace after the "c# exception:" prefix.
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            // Reached only when the stack held some count other than one; no panel is created in
            // that case.
            return LuaAPI.luaL_error(L, "invalid arguments to ForgePanel constructor!");
            
        }
        
        /// <summary>
        /// Forwards panel:creatBag(). Only slot 1 is read, so extra Lua arguments are ignored, and
        /// 0 is returned because nothing is pushed back to Lua.
        /// </summary>
        static int _m_creatBag(RealStatePtr L)
        {
            
            // The translator and the panel are resolved before the try, so an exception from these
            // two steps does not become the "c# exception:" Lua error; only the forwarded call is
            // guarded.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            // FastGetCSObj fetches the C# object behind the value in slot 1. The cast throws if
            // that object is not a ForgePanel.
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.creatBag(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:CreateGuiBagItems(tf, column, width). It reads a Transform from slot 2,
        /// an integer from slot 3 and a number from slot 4, and hands the created GuiBagItem array
        /// back as one value. This is the only wrapper in this group that returns an object.
        /// </summary>
        static int _m_CreateGuiBagItems(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // The translator converts slot 2 toward Transform and the result is then cast.
                    // If what comes back is not a Transform, the cast throws and the catch reports
                    // it to Lua.
                    UnityEngine.Transform tf = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    int column = LuaAPI.xlua_tointeger(L, 3);
                    // lua_tonumber yields a double that is narrowed to float. A Lua 64 becomes
                    // 64f, while a value such as 0.1 becomes the nearest float.
                    float width = (float)LuaAPI.lua_tonumber(L, 4);
                    GuiBagItem[] __cl_gen_ret = __cl_gen_to_be_invoked.CreateGuiBagItems( tf, column, width );
                    // The array is pushed as one Lua value, so 1 is returned and Lua receives it
                    // as the call's result.
                    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Chooses among three ShowPad overloads by argument count and Lua types. The longest form
        /// is tested first, so panel:ShowPad(true, 2) runs the two-argument form,
        /// panel:ShowPad(true) the one-argument form and panel:ShowPad() the empty form.
        /// </summary>
        static int _m_ShowPad(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            // The count includes the panel in slot 1, so it is one more than the Lua arguments:
            // ShowPad() gives 1, ShowPad(true) gives 2 and ShowPad(true, 2) gives 3.
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // Both types are checked before anything is converted. ShowPad(true, "2"), with a
                // string in slot 3, fails here and at every later check, so it ends in the
                // invalid-arguments error.
                if(__gen_param_count == 3&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    bool isShow = LuaAPI.lua_toboolean(L, 2);
                    // Any Lua number passes the type check above, including a fractional one,
                    // before xlua_tointeger turns it into an int.
                    int type = LuaAPI.xlua_tointeger(L, 3);
                    __cl_gen_to_be_invoked.ShowPad( isShow, type );
                    
                    return 0;
                }
                // Chosen when exactly one Lua argument is present and it is a boolean. A nil or
                // number there falls through to the checks below.
                if(__gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool isShow = LuaAPI.lua_toboolean(L, 2);
                    __cl_gen_to_be_invoked.ShowPad( isShow );
                    
                    return 0;
                }
                // With only the panel on the stack the parameterless overload runs; the count
                // alone decides, since there is no argument to check.
                if(__gen_param_count == 1) 
                {
                    __cl_gen_to_be_invoked.ShowPad(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached for any shape not handled above, for example ShowPad(1) with a number
            // instead of a boolean in slot 2, or four or more values.
            return LuaAPI.luaL_error(L, "invalid arguments to ForgePanel.ShowPad!");
            
        }
        
        /// <summary>
        /// Forwards panel:SwitchToggle(index). Unlike the ShowPad dispatcher, no type or count
        /// check comes before the slot-2 conversion, and nothing is returned to Lua.
        /// </summary>
        static int _m_SwitchToggle(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // The int read from slot 2 is passed unchanged; any range check on index lies
                    // with SwitchToggle itself.
                    int index = LuaAPI.xlua_tointeger(L, 2);
                    __cl_gen_to_be_invoked.SwitchToggle( index );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards a close click: slot 2 is converted to a GameObject and passed on as the clicked
        /// object. Only the forwarded call sits inside the try.
        /// </summary>
        static int _m_OnClickClose(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickClose( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for OnTween1Finished. Only the panel in slot 1 is read, so extra
        /// Lua arguments are ignored; no value is returned.
        /// </summary>
        static int _m_OnTween1Finished(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.OnTween1Finished(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as the OnTween1Finished wrapper, but calls OnTween2Finished; 0 is returned
        /// because nothing is pushed.
        /// </summary>
        static int _m_OnTween2Finished(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.OnTween2Finished(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The third tween-finished forwarder. The three variants differ only in the C# method they
        /// call, so a new variant follows the same pattern.
        /// </summary>
        static int _m_OnTween3Finished(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.OnTween3Finished(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Click forwarder that converts slot 2 to a GameObject for OnTween1Clicked. The argument
        /// count is not checked, so values past slot 2 are ignored.
        /// </summary>
        static int _m_OnTween1Clicked(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnTween1Clicked( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Matches the OnTween1Clicked wrapper but routes the slot-2 GameObject to OnTween2Clicked.
        /// An exception thrown by the handler reaches Lua as a "c# exception:" error.
        /// </summary>
        static int _m_OnTween2Clicked(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnTween2Clicked( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Routes the slot-2 GameObject to OnTween3Clicked. The panel is resolved before the try,
        /// so only the conversion and the call are guarded.
        /// </summary>
        static int _m_OnTween3Clicked(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnTween3Clicked( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickBtnRemark(go) with go converted from slot 2 to a GameObject. The
        /// handler's work is not visible here, and Lua receives no result.
        /// </summary>
        static int _m_OnClickBtnRemark(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickBtnRemark( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for SetBbisBagItem2. Nothing beyond the panel is read and 0
        /// values are returned.
        /// </summary>
        static int _m_SetBbisBagItem2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.SetBbisBagItem2(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickChainStrengthen(go). Slot 2 must convert to a GameObject, or the
        /// cast throws inside the try and becomes a Lua error.
        /// </summary>
        static int _m_OnClickChainStrengthen(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickChainStrengthen( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickChainInlay(go); same slot layout as the other chain-click
        /// wrappers, with the panel in slot 1 and the GameObject in slot 2.
        /// </summary>
        static int _m_OnClickChainInlay(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickChainInlay( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickChainSoul(go). Like the other chain-click forwarders it returns 0,
        /// so a Lua caller gets nothing back.
        /// </summary>
        static int _m_OnClickChainSoul(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickChainSoul( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickStrengthenBagItems1(item), where slot 2 must hold a GuiBagItem
        /// rather than a GameObject; a value that converts to another type fails the cast.
        /// </summary>
        static int _m_OnClickStrengthenBagItems1(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickStrengthenBagItems1( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same as the list-1 wrapper but calls OnClickStrengthenBagItems2; slot 2 is converted to
        /// GuiBagItem and nothing is returned.
        /// </summary>
        static int _m_OnClickStrengthenBagItems2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickStrengthenBagItems2( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickStrengthen(go), with go converted from slot 2 to a GameObject. Any
        /// exception from the click handler is reported to Lua with its stack trace.
        /// </summary>
        static int _m_OnClickStrengthen(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickStrengthen( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:SetStrengthenPanelByBageItem(item). Slot 2 is converted to ItemInfo, a
        /// different type from the GuiBagItem the click wrappers expect, so Lua must pass the item
        /// data, not the UI slot.
        /// </summary>
        static int _m_SetStrengthenPanelByBageItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    ItemInfo item = (ItemInfo)translator.GetObject(L, 2, typeof(ItemInfo));
                    __cl_gen_to_be_invoked.SetStrengthenPanelByBageItem( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for SetStrengthenText. Only slot 1 is read and Lua gets no
        /// result.
        /// </summary>
        static int _m_SetStrengthenText(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.SetStrengthenText(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for PutStrengthenEquipmentInBag. Extra arguments are ignored
        /// because the stack count is never checked.
        /// </summary>
        static int _m_PutStrengthenEquipmentInBag(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.PutStrengthenEquipmentInBag(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickStrengPlusToM(go), converting slot 2 to a GameObject; 0 is
        /// returned because the call pushes nothing.
        /// </summary>
        static int _m_OnClickStrengPlusToM(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickStrengPlusToM( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickInlayBagItems1(item) with a GuiBagItem from slot 2; the cast fails
        /// inside the try if the converted value has another type.
        /// </summary>
        static int _m_OnClickInlayBagItems1(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickInlayBagItems1( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The list-2 counterpart of the wrapper above, calling OnClickInlayBagItems2 with the
        /// GuiBagItem from slot 2.
        /// </summary>
        static int _m_OnClickInlayBagItems2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickInlayBagItems2( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickInlayPlus(go). Slot 2 is converted to a GameObject; nothing is
        /// returned.
        /// </summary>
        static int _m_OnClickInlayPlus(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickInlayPlus( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickHc(go) with the GameObject read from slot 2. As in every _m_
        /// wrapper, the panel comes from slot 1 before the try starts.
        /// </summary>
        static int _m_OnClickHc(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickHc( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickDbBoss(go) with the GameObject from slot 2; an exception in the
        /// handler turns into a "c# exception:" Lua error.
        /// </summary>
        static int _m_OnClickDbBoss(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickDbBoss( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:SetInlayPanelByBageItem(item), reading an ItemInfo from slot 2 as the
        /// strengthen variant does.
        /// </summary>
        static int _m_SetInlayPanelByBageItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    ItemInfo item = (ItemInfo)translator.GetObject(L, 2, typeof(ItemInfo));
                    __cl_gen_to_be_invoked.SetInlayPanelByBageItem( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for PutInlayEquipmentInBag; returns 0 because nothing is pushed.
        /// </summary>
        static int _m_PutInlayEquipmentInBag(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.PutInlayEquipmentInBag(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:hasStn(idx) and hands its bool back to Lua. It is one of the few _m_
        /// wrappers that return a value.
        /// </summary>
        static int _m_hasStn(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // The slot-2 number is converted to int without a prior type check.
                    int idx = LuaAPI.xlua_tointeger(L, 2);
                    bool __cl_gen_ret = __cl_gen_to_be_invoked.hasStn( idx );
                    // The C# bool is pushed as a Lua boolean, so Lua gets true or false rather
                    // than a wrapped object; this push is why 1 is returned.
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickStone0(go) with the GameObject from slot 2. Stone wrappers 0 to 3
        /// differ only in the method they call.
        /// </summary>
        static int _m_OnClickStone0(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickStone0( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickStone1(go); same slot layout and zero results as the other
        /// stone-click wrappers.
        /// </summary>
        static int _m_OnClickStone1(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickStone1( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickStone2(go), converting slot 2 to a GameObject inside the try.
        /// </summary>
        static int _m_OnClickStone2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickStone2( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickStone3(go), the last of the four stone-click forwarders; nothing
        /// is returned.
        /// </summary>
        static int _m_OnClickStone3(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickStone3( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickBtnChange(go) with the slot-2 GameObject; Lua receives no result.
        /// </summary>
        static int _m_OnClickBtnChange(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickBtnChange( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for OnOpenSlotSure. Only the panel is read, so a confirm
        /// callback may pass extra values without effect.
        /// </summary>
        static int _m_OnOpenSlotSure(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.OnOpenSlotSure(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for WhenEquipStoneChange; 0 results are returned.
        /// </summary>
        static int _m_WhenEquipStoneChange(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.WhenEquipStoneChange(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for CloseGotoTips; any exception from it becomes a Lua error.
        /// </summary>
        static int _m_CloseGotoTips(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.CloseGotoTips(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for SetAttachedPanelDefault. Nothing beyond slot 1 is read.
        /// </summary>
        static int _m_SetAttachedPanelDefault(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.SetAttachedPanelDefault(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickAttachedBagItems1(item). Slot 2 must yield a GuiBagItem for the
        /// cast to succeed.
        /// </summary>
        static int _m_OnClickAttachedBagItems1(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickAttachedBagItems1( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The list-2 counterpart: calls OnClickAttachedBagItems2 with the GuiBagItem from slot 2.
        /// </summary>
        static int _m_OnClickAttachedBagItems2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickAttachedBagItems2( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:SetAttachedPanelByBageItem(item) with an ItemInfo from slot 2, like the
        /// other Set...PanelByBageItem wrappers.
        /// </summary>
        static int _m_SetAttachedPanelByBageItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    ItemInfo item = (ItemInfo)translator.GetObject(L, 2, typeof(ItemInfo));
                    __cl_gen_to_be_invoked.SetAttachedPanelByBageItem( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickBuyAttachedNeedItem(go), converting slot 2 to a GameObject;
        /// returns 0.
        /// </summary>
        static int _m_OnClickBuyAttachedNeedItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickBuyAttachedNeedItem( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickBtnAttached(go) with the GameObject from slot 2; exceptions are
        /// reported to Lua with the "c# exception:" prefix.
        /// </summary>
        static int _m_OnClickBtnAttached(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickBtnAttached( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickRemoveAttached(go). Slot 2 is converted to a GameObject and
        /// nothing is pushed back.
        /// </summary>
        static int _m_OnClickRemoveAttached(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickRemoveAttached( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for OnRemoveAttachedSure; only slot 1 is read.
        /// </summary>
        static int _m_OnRemoveAttachedSure(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.OnRemoveAttachedSure(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for WhenEquipAttachedChange; Lua receives no result.
        /// </summary>
        static int _m_WhenEquipAttachedChange(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.WhenEquipAttachedChange(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickPetBagItems1(item), converting slot 2 to a GuiBagItem.
        /// </summary>
        static int _m_OnClickPetBagItems1(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickPetBagItems1( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:SetPetPanelByBageItem(item), reading an ItemInfo from slot 2; it returns
        /// 0.
        /// </summary>
        static int _m_SetPetPanelByBageItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    ItemInfo item = (ItemInfo)translator.GetObject(L, 2, typeof(ItemInfo));
                    __cl_gen_to_be_invoked.SetPetPanelByBageItem( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The list-2 counterpart for the pet tab: calls OnClickPetBagItems2 with the slot-2
        /// GuiBagItem.
        /// </summary>
        static int _m_OnClickPetBagItems2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickPetBagItems2( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickBtnPetChange(go) with the slot-2 GameObject; an exception from the
        /// handler becomes a Lua error.
        /// </summary>
        static int _m_OnClickBtnPetChange(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickBtnPetChange( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickBuyPetNeeditem(go), converting slot 2 to a GameObject; nothing is
        /// returned.
        /// </summary>
        static int _m_OnClickBuyPetNeeditem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickBuyPetNeeditem( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for WhenPetChange. Extra arguments from Lua are ignored.
        /// </summary>
        static int _m_WhenPetChange(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.WhenPetChange(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:SetEquipmentAttSoulPanelByBageItem(item) with an ItemInfo from slot 2.
        /// </summary>
        static int _m_SetEquipmentAttSoulPanelByBageItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    ItemInfo item = (ItemInfo)translator.GetObject(L, 2, typeof(ItemInfo));
                    __cl_gen_to_be_invoked.SetEquipmentAttSoulPanelByBageItem( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickEquipmentAttSoulBagItems1(item), converting slot 2 to a
        /// GuiBagItem.
        /// </summary>
        static int _m_OnClickEquipmentAttSoulBagItems1(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickEquipmentAttSoulBagItems1( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The list-2 counterpart, calling OnClickEquipmentAttSoulBagItems2 with the slot-2
        /// GuiBagItem.
        /// </summary>
        static int _m_OnClickEquipmentAttSoulBagItems2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickEquipmentAttSoulBagItems2( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickBtnAttSoul(go) with the GameObject from slot 2; returns 0.
        /// </summary>
        static int _m_OnClickBtnAttSoul(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickBtnAttSoul( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for WhenSoluLevelChange; only the panel is read.
        /// </summary>
        static int _m_WhenSoluLevelChange(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.WhenSoluLevelChange(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:UpdateSoluValue(value). It is the only _m_ wrapper here that takes a
        /// floating-point argument.
        /// </summary>
        static int _m_UpdateSoluValue(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // The Lua number is read as a double and narrowed to float, so 0.75 stays 0.75
                    // while a value with more digits is rounded to float precision.
                    float value = (float)LuaAPI.lua_tonumber(L, 2);
                    __cl_gen_to_be_invoked.UpdateSoluValue( value );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickFHItem(item) with a GuiBagItem from slot 2; nothing is pushed.
        /// </summary>
        static int _m_OnClickFHItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickFHItem( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards to the C# method spelled OnClickEecoverySoulBagItems1, passing the GuiBagItem
        /// from slot 2.
        /// </summary>
        static int _m_OnClickEecoverySoulBagItems1(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickEecoverySoulBagItems1( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards to OnClickRecoverySoulBagItems2 with the slot-2 GuiBagItem. Its spelling
        /// differs from the list-1 wrapper above, and each wrapper calls exactly the C# name shown.
        /// </summary>
        static int _m_OnClickRecoverySoulBagItems2(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    GuiBagItem item = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
                    __cl_gen_to_be_invoked.OnClickRecoverySoulBagItems2( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:OnClickButtonRecoverySoul(go), converting slot 2 to a GameObject; returns
        /// 0.
        /// </summary>
        static int _m_OnClickButtonRecoverySoul(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.OnClickButtonRecoverySoul( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:SetRecoverySoulPanelByBageItem(item) with an ItemInfo from slot 2.
        /// </summary>
        static int _m_SetRecoverySoulPanelByBageItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    ItemInfo item = (ItemInfo)translator.GetObject(L, 2, typeof(ItemInfo));
                    __cl_gen_to_be_invoked.SetRecoverySoulPanelByBageItem( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:AddBagItemForBagItemPack(item). Slot 2 is converted to BagItem, a third
        /// item type besides GuiBagItem and ItemInfo, so Lua must pass that kind of object.
        /// </summary>
        static int _m_AddBagItemForBagItemPack(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    BagItem item = (BagItem)translator.GetObject(L, 2, typeof(BagItem));
                    __cl_gen_to_be_invoked.AddBagItemForBagItemPack( item );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for UpdateBagItems; nothing is returned.
        /// </summary>
        static int _m_UpdateBagItems(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.UpdateBagItems(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for UpdateAttSoulMaterial; only slot 1 is read.
        /// </summary>
        static int _m_UpdateAttSoulMaterial(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.UpdateAttSoulMaterial(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:RemoveBagItem(id). The id is read as an unsigned integer, unlike the int
        /// index arguments elsewhere in this class.
        /// </summary>
        static int _m_RemoveBagItem(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // xlua_touint converts the slot-2 number to uint without a prior type check.
                    uint id = LuaAPI.xlua_touint(L, 2);
                    __cl_gen_to_be_invoked.RemoveBagItem( id );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:UpdateEquipItemLevel(id) with the uint read from slot 2; 0 results are
        /// returned.
        /// </summary>
        static int _m_UpdateEquipItemLevel(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    uint id = LuaAPI.xlua_touint(L, 2);
                    __cl_gen_to_be_invoked.UpdateEquipItemLevel( id );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_forge(data). Slot 2 must convert to a msg_eqp_forge_succ object, so
        /// Lua passes the message object itself rather than its fields.
        /// </summary>
        static int _m_eqp_forge(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_forge( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_shift(data) with a msg_eqp_forge_succ from slot 2.
        /// </summary>
        static int _m_eqp_shift(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_shift( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_adhere(data) with a msg_eqp_forge_succ from slot 2; nothing is pushed
        /// back.
        /// </summary>
        static int _m_eqp_adhere(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_adhere( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_adhere_del(data). It uses the same message type as eqp_adhere and
        /// returns 0.
        /// </summary>
        static int _m_eqp_adhere_del(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_adhere_del( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:FlagexEquip(data) with the msg_eqp_forge_succ from slot 2.
        /// </summary>
        static int _m_FlagexEquip(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.FlagexEquip( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_modify_add_att(data). An exception from the handler reaches Lua with
        /// the "c# exception:" prefix.
        /// </summary>
        static int _m_eqp_modify_add_att(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_modify_add_att( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_super_forge(data). It expects msg_eqp_forge_batch, not
        /// msg_eqp_forge_succ, so a single-result message fails the cast here.
        /// </summary>
        static int _m_eqp_super_forge(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_batch data = (msg_eqp_forge_batch)translator.GetObject(L, 2, typeof(msg_eqp_forge_batch));
                    __cl_gen_to_be_invoked.eqp_super_forge( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:clear_eqp_super_forge_att(data). This one takes msg_eqp_forge_succ,
        /// unlike eqp_super_forge, which takes the batch type.
        /// </summary>
        static int _m_clear_eqp_super_forge_att(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.clear_eqp_super_forge_att( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_active_att380(data) with a msg_eqp_forge_succ from slot 2.
        /// </summary>
        static int _m_eqp_active_att380(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_active_att380( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_veri_exatt(data), converting slot 2 to msg_eqp_forge_succ; returns 0.
        /// </summary>
        static int _m_eqp_veri_exatt(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_veri_exatt( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_transfar(data) with the msg_eqp_forge_succ from slot 2.
        /// </summary>
        static int _m_eqp_transfar(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_transfar( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_fh(data) with a msg_eqp_forge_succ from slot 2; nothing is returned.
        /// </summary>
        static int _m_eqp_fh(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_fh( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_fh_recover(data), with the same message type as eqp_fh.
        /// </summary>
        static int _m_eqp_fh_recover(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_fh_recover( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:embed_stone(data, stn). It is the only message wrapper that reads two
        /// objects: a msg_eqp_forge_succ from slot 2 and a msg_eqp_forge_stn from slot 3, in that
        /// order.
        /// </summary>
        static int _m_embed_stone(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    // Slot 3 is converted separately; if the value there does not convert to
                    // msg_eqp_forge_stn, the cast throws before embed_stone runs.
                    msg_eqp_forge_stn stn = (msg_eqp_forge_stn)translator.GetObject(L, 3, typeof(msg_eqp_forge_stn));
                    __cl_gen_to_be_invoked.embed_stone( data, stn );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:open_slot(data) with a msg_eqp_forge_succ from slot 2.
        /// </summary>
        static int _m_open_slot(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.open_slot( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_decomp(data). Like eqp_super_forge it takes msg_eqp_forge_batch.
        /// </summary>
        static int _m_eqp_decomp(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_batch data = (msg_eqp_forge_batch)translator.GetObject(L, 2, typeof(msg_eqp_forge_batch));
                    __cl_gen_to_be_invoked.eqp_decomp( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:eqp_up(data) with the msg_eqp_forge_succ from slot 2; returns 0.
        /// </summary>
        static int _m_eqp_up(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    msg_eqp_forge_succ data = (msg_eqp_forge_succ)translator.GetObject(L, 2, typeof(msg_eqp_forge_succ));
                    __cl_gen_to_be_invoked.eqp_up( data );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for initForgEffPanel; only slot 1 is read.
        /// </summary>
        static int _m_initForgEffPanel(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.initForgEffPanel(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Parameterless forwarder for the method spelled CloseEffPanle; nothing is returned.
        /// </summary>
        static int _m_CloseEffPanle(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.CloseEffPanle(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:ShowEffPanle(index), reading an int from slot 2 without a type check.
        /// </summary>
        static int _m_ShowEffPanle(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    int index = LuaAPI.xlua_tointeger(L, 2);
                    __cl_gen_to_be_invoked.ShowEffPanle( index );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:ClickLeftjt(go) with the slot-2 GameObject; returns 0.
        /// </summary>
        static int _m_ClickLeftjt(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.ClickLeftjt( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Forwards panel:ClickRightjt(go), the mirror of the ClickLeftjt wrapper above.
        /// </summary>
        static int _m_ClickRightjt(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    __cl_gen_to_be_invoked.ClickRightjt( go );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Read accessor for templateBg. Unlike the method wrappers, the panel is resolved inside
        /// the try, so a wrong self type also becomes a "c# exception:" Lua error. The field's
        /// value is pushed as the single result.
        /// </summary>
        static int _g_get_templateBg(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.templateBg);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached only when the try completes; 1 counts the value pushed above.
            return 1;
        }
        
        /// <summary>
        /// Read accessor that pushes the TogglesObj reference as one Lua value; reading never
        /// changes the panel.
        /// </summary>
        static int _g_get_TogglesObj(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.TogglesObj);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read side of ToggleGrid, the UIGrid that _s_set_ToggleGrid assigns; one value is pushed.
        /// </summary>
        static int _g_get_ToggleGrid(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.ToggleGrid);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the toggleBtnInlay UIToggle to Lua. Both the panel lookup and the push are
        /// guarded.
        /// </summary>
        static int _g_get_toggleBtnInlay(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.toggleBtnInlay);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the toggleBtnAttached field; one value is returned.
        /// </summary>
        static int _g_get_toggleBtnAttached(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.toggleBtnAttached);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for toggleBtnStrengthen; every exception in the try is reported to Lua.
        /// </summary>
        static int _g_get_toggleBtnStrengthen(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.toggleBtnStrengthen);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes toggleBtnPetChange as the single result.
        /// </summary>
        static int _g_get_toggleBtnPetChange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.toggleBtnPetChange);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for toggleBtnEquipmentAttSoul, the last of the five UIToggle fields.
        /// </summary>
        static int _g_get_toggleBtnEquipmentAttSoul(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.toggleBtnEquipmentAttSoul);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the PanelStrengthen GameObject; 1 is returned on success.
        /// </summary>
        static int _g_get_PanelStrengthen(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PanelStrengthen);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for PanelInlay; the panel comes from slot 1 and nothing else is read.
        /// </summary>
        static int _g_get_PanelInlay(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PanelInlay);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes PanelAttached as one Lua value.
        /// </summary>
        static int _g_get_PanelAttached(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PanelAttached);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for PanelPetChange; returns 1.
        /// </summary>
        static int _g_get_PanelPetChange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PanelPetChange);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes PanelEquipmentAttSoul to Lua, with the same guarding as the other getters.
        /// </summary>
        static int _g_get_PanelEquipmentAttSoul(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PanelEquipmentAttSoul);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for the field spelled PanelEecoverySoul; Lua reads it under that exact
        /// name.
        /// </summary>
        static int _g_get_PanelEecoverySoul(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PanelEecoverySoul);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the tfList1BagItems Transform; one result.
        /// </summary>
        static int _g_get_tfList1BagItems(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfList1BagItems);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for tfList2BagItems, the second of three Transform list roots.
        /// </summary>
        static int _g_get_tfList2BagItems(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfList2BagItems);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes tfList3BagItems; returns 1.
        /// </summary>
        static int _g_get_tfList3BagItems(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfList3BagItems);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the gbisBagItem1 list as one Lua value. Changes Lua makes through it act on
        /// whatever object the translator hands over.
        /// </summary>
        static int _g_get_gbisBagItem1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.gbisBagItem1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for gbisBagItem2, a List&lt;GuiBagItem&gt; when set through its setter.
        /// </summary>
        static int _g_get_gbisBagItem2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.gbisBagItem2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes gbisBagItem3; one value is returned.
        /// </summary>
        static int _g_get_gbisBagItem3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.gbisBagItem3);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for tfTween1; one Transform reference is pushed.
        /// </summary>
        static int _g_get_tfTween1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfTween1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes tfTween2 as the single result.
        /// </summary>
        static int _g_get_tfTween2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfTween2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for tfTween3.
        /// </summary>
        static int _g_get_tfTween3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfTween3);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the tfTitleTween1 Transform; returns 1.
        /// </summary>
        static int _g_get_tfTitleTween1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfTitleTween1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for tfTitleTween2.
        /// </summary>
        static int _g_get_tfTitleTween2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfTitleTween2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes tfTitleTween3, the last of the three title transforms.
        /// </summary>
        static int _g_get_tfTitleTween3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfTitleTween3);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for TF1; one value.
        /// </summary>
        static int _g_get_TF1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.TF1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes TF2 as the result.
        /// </summary>
        static int _g_get_TF2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.TF2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for TF3.
        /// </summary>
        static int _g_get_TF3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.TF3);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes usv1, a UIScrollView when assigned from Lua.
        /// </summary>
        static int _g_get_usv1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.usv1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for usv2; returns 1.
        /// </summary>
        static int _g_get_usv2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.usv2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes usv3 as the single result.
        /// </summary>
        static int _g_get_usv3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.usv3);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for the labTitle UILabel.
        /// </summary>
        static int _g_get_labTitle(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labTitle);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labList1Name; one value.
        /// </summary>
        static int _g_get_labList1Name(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labList1Name);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labList2Name.
        /// </summary>
        static int _g_get_labList2Name(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labList2Name);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labList3Name, the third of the list-name labels.
        /// </summary>
        static int _g_get_labList3Name(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labList3Name);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for the tfTopItem Transform.
        /// </summary>
        static int _g_get_tfTopItem(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfTopItem);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes Table, which the setter assigns as a UIGrid, the same type as ToggleGrid.
        /// </summary>
        static int _g_get_Table(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.Table);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for MainTexture, a UITexture when set through Lua.
        /// </summary>
        static int _g_get_MainTexture(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.MainTexture);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes goStrenLevelUp; 1 is returned.
        /// </summary>
        static int _g_get_goStrenLevelUp(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.goStrenLevelUp);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for goStrenStars.
        /// </summary>
        static int _g_get_goStrenStars(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.goStrenStars);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes StarEffect as one Lua value.
        /// </summary>
        static int _g_get_StarEffect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.StarEffect);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for ForgeEffect.
        /// </summary>
        static int _g_get_ForgeEffect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.ForgeEffect);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes goStrenAttChange; returns 1.
        /// </summary>
        static int _g_get_goStrenAttChange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.goStrenAttChange);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for goStrenNeed.
        /// </summary>
        static int _g_get_goStrenNeed(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.goStrenNeed);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labStrenCoinNum, a UILabel.
        /// </summary>
        static int _g_get_labStrenCoinNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labStrenCoinNum);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labStrenRate.
        /// </summary>
        static int _g_get_labStrenRate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labStrenRate);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes StrenItemName; one value.
        /// </summary>
        static int _g_get_StrenItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.StrenItemName);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for StrenItemScore.
        /// </summary>
        static int _g_get_StrenItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.StrenItemScore);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes StrengIcon, a GuiBagItem rather than a UILabel or GameObject.
        /// </summary>
        static int _g_get_StrengIcon(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.StrengIcon);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for the ismax GameObject.
        /// </summary>
        static int _g_get_ismax(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.ismax);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes notmax, the GameObject paired with ismax.
        /// </summary>
        static int _g_get_notmax(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.notmax);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for tfStones; one Transform.
        /// </summary>
        static int _g_get_tfStones(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfStones);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labOperate as the single result.
        /// </summary>
        static int _g_get_labOperate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labOperate);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for StoneItemName.
        /// </summary>
        static int _g_get_StoneItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.StoneItemName);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes StoneItemScore; returns 1.
        /// </summary>
        static int _g_get_StoneItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.StoneItemScore);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for goToTips.
        /// </summary>
        static int _g_get_goToTips(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.goToTips);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the field spelled panlPos, a Transform.
        /// </summary>
        static int _g_get_panlPos(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.panlPos);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for AttList, a Transform despite its name.
        /// </summary>
        static int _g_get_AttList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.AttList);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes InlayIcon, a GuiBagItem.
        /// </summary>
        static int _g_get_InlayIcon(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.InlayIcon);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for InlayEffect.
        /// </summary>
        static int _g_get_InlayEffect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.InlayEffect);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labLevelFrom; one value.
        /// </summary>
        static int _g_get_labLevelFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labLevelFrom);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labLevelTo.
        /// </summary>
        static int _g_get_labLevelTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labLevelTo);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labAttDes.
        /// </summary>
        static int _g_get_labAttDes(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttDes);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labAttDesSp.
        /// </summary>
        static int _g_get_labAttDesSp(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttDesSp);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labAttDesEffSp; returns 1.
        /// </summary>
        static int _g_get_labAttDesEffSp(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttDesEffSp);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labAttDesEff.
        /// </summary>
        static int _g_get_labAttDesEff(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttDesEff);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labAttDes1.
        /// </summary>
        static int _g_get_labAttDes1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttDes1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labAttFrom.
        /// </summary>
        static int _g_get_labAttFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttFrom);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labAttTo as the single result.
        /// </summary>
        static int _g_get_labAttTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttTo);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for the goNeed GameObject.
        /// </summary>
        static int _g_get_goNeed(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.goNeed);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labCoinNum.
        /// </summary>
        static int _g_get_labCoinNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labCoinNum);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labRateNum.
        /// </summary>
        static int _g_get_labRateNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labRateNum);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes AspItemName; one value.
        /// </summary>
        static int _g_get_AspItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.AspItemName);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for AspItemScore.
        /// </summary>
        static int _g_get_AspItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.AspItemScore);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes tfPetAtts, a Transform.
        /// </summary>
        static int _g_get_tfPetAtts(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfPetAtts);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for tfPetNeed.
        /// </summary>
        static int _g_get_tfPetNeed(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.tfPetNeed);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labPetCoinNum.
        /// </summary>
        static int _g_get_labPetCoinNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labPetCoinNum);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labPetRateNum.
        /// </summary>
        static int _g_get_labPetRateNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labPetRateNum);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes PetItemName; returns 1.
        /// </summary>
        static int _g_get_PetItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PetItemName);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for PetItemScore.
        /// </summary>
        static int _g_get_PetItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PetItemScore);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labAttSoulLevelFrom.
        /// </summary>
        static int _g_get_labAttSoulLevelFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttSoulLevelFrom);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labAttSoulLevelTo.
        /// </summary>
        static int _g_get_labAttSoulLevelTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labAttSoulLevelTo);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes sliderCurrentSoulValue, a UISlider when assigned from Lua.
        /// </summary>
        static int _g_get_sliderCurrentSoulValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.sliderCurrentSoulValue);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labSoulAttFrom.
        /// </summary>
        static int _g_get_labSoulAttFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labSoulAttFrom);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labSoulAttTo.
        /// </summary>
        static int _g_get_labSoulAttTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labSoulAttTo);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labSoulCost.
        /// </summary>
        static int _g_get_labSoulCost(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labSoulCost);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labSoulOwn; one value.
        /// </summary>
        static int _g_get_labSoulOwn(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labSoulOwn);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for SoulItemName.
        /// </summary>
        static int _g_get_SoulItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.SoulItemName);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes SoulItemScore.
        /// </summary>
        static int _g_get_SoulItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.SoulItemScore);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for SoulIcon, a GuiBagItem like StrengIcon and InlayIcon.
        /// </summary>
        static int _g_get_SoulIcon(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.SoulIcon);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labReSoulLevelFrom.
        /// </summary>
        static int _g_get_labReSoulLevelFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labReSoulLevelFrom);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labReSoulLevelTo.
        /// </summary>
        static int _g_get_labReSoulLevelTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labReSoulLevelTo);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes sliderCurrentReSoulValue, the second UISlider field.
        /// </summary>
        static int _g_get_sliderCurrentReSoulValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.sliderCurrentReSoulValue);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labReSoulAttFrom.
        /// </summary>
        static int _g_get_labReSoulAttFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labReSoulAttFrom);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labReSoulAttTo.
        /// </summary>
        static int _g_get_labReSoulAttTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labReSoulAttTo);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for labReSoulNum.
        /// </summary>
        static int _g_get_labReSoulNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labReSoulNum);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes labReSoulOwn; returns 1.
        /// </summary>
        static int _g_get_labReSoulOwn(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.labReSoulOwn);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for _titleShow, a TitleShow when set from Lua.
        /// </summary>
        static int _g_get__titleShow(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked._titleShow);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes ReSoulItemName.
        /// </summary>
        static int _g_get_ReSoulItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.ReSoulItemName);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for ReSoulItemScore.
        /// </summary>
        static int _g_get_ReSoulItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.ReSoulItemScore);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the PetModel GameObject.
        /// </summary>
        static int _g_get_PetModel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.PetModel);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read accessor for forgTemps, which holds a GameObject array rather than a single object.
        /// </summary>
        static int _g_get_forgTemps(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.forgTemps);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes effGo, the last field exposed for reading.
        /// </summary>
        static int _g_get_effGo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.effGo);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Write accessor for templateBg. Slot 1 holds the panel and slot 2 the new value,
        /// converted toward GuiBagItem; 0 is returned because an assignment gives Lua nothing back.
        /// </summary>
        static int _s_set_templateBg(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                // If the converted object is not a GuiBagItem, the cast throws before the
                // assignment, so the field keeps its old value and Lua gets the error from the
                // catch.
                __cl_gen_to_be_invoked.templateBg = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached only after a successful assignment.
            return 0;
        }
        
        /// <summary>
        /// Assigns TogglesObj from the slot-2 value converted to GameObject; no result.
        /// </summary>
        static int _s_set_TogglesObj(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.TogglesObj = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns ToggleGrid; slot 2 must yield a UIGrid or the cast throws inside the try.
        /// </summary>
        static int _s_set_ToggleGrid(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.ToggleGrid = (UIGrid)translator.GetObject(L, 2, typeof(UIGrid));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns toggleBtnInlay from a UIToggle in slot 2.
        /// </summary>
        static int _s_set_toggleBtnInlay(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.toggleBtnInlay = (UIToggle)translator.GetObject(L, 2, typeof(UIToggle));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns toggleBtnAttached; a value that converts to another type fails the UIToggle cast
        /// and leaves the field unchanged.
        /// </summary>
        static int _s_set_toggleBtnAttached(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.toggleBtnAttached = (UIToggle)translator.GetObject(L, 2, typeof(UIToggle));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns toggleBtnStrengthen from slot 2.
        /// </summary>
        static int _s_set_toggleBtnStrengthen(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.toggleBtnStrengthen = (UIToggle)translator.GetObject(L, 2, typeof(UIToggle));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns toggleBtnPetChange; returns 0.
        /// </summary>
        static int _s_set_toggleBtnPetChange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.toggleBtnPetChange = (UIToggle)translator.GetObject(L, 2, typeof(UIToggle));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns toggleBtnEquipmentAttSoul from the slot-2 UIToggle.
        /// </summary>
        static int _s_set_toggleBtnEquipmentAttSoul(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.toggleBtnEquipmentAttSoul = (UIToggle)translator.GetObject(L, 2, typeof(UIToggle));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PanelStrengthen from a GameObject in slot 2.
        /// </summary>
        static int _s_set_PanelStrengthen(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PanelStrengthen = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PanelInlay; no value is returned.
        /// </summary>
        static int _s_set_PanelInlay(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PanelInlay = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PanelAttached from slot 2.
        /// </summary>
        static int _s_set_PanelAttached(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PanelAttached = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PanelPetChange; a failed GameObject cast is reported to Lua.
        /// </summary>
        static int _s_set_PanelPetChange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PanelPetChange = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PanelEquipmentAttSoul from the slot-2 GameObject.
        /// </summary>
        static int _s_set_PanelEquipmentAttSoul(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PanelEquipmentAttSoul = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns the field spelled PanelEecoverySoul.
        /// </summary>
        static int _s_set_PanelEecoverySoul(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PanelEecoverySoul = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfList1BagItems from a Transform in slot 2.
        /// </summary>
        static int _s_set_tfList1BagItems(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfList1BagItems = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfList2BagItems; returns 0.
        /// </summary>
        static int _s_set_tfList2BagItems(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfList2BagItems = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfList3BagItems.
        /// </summary>
        static int _s_set_tfList3BagItems(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfList3BagItems = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the gbisBagItem1 reference with whatever the translator yields for
        /// List&lt;GuiBagItem&gt;. The existing list object is not modified, only the field is
        /// reassigned.
        /// </summary>
        static int _s_set_gbisBagItem1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.gbisBagItem1 = (System.Collections.Generic.List<GuiBagItem>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<GuiBagItem>));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reassigns gbisBagItem2 with a List&lt;GuiBagItem&gt; converted from slot 2.
        /// </summary>
        static int _s_set_gbisBagItem2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.gbisBagItem2 = (System.Collections.Generic.List<GuiBagItem>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<GuiBagItem>));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reassigns gbisBagItem3; an object that does not convert to the list type fails the cast.
        /// </summary>
        static int _s_set_gbisBagItem3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.gbisBagItem3 = (System.Collections.Generic.List<GuiBagItem>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<GuiBagItem>));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfTween1 from a Transform in slot 2.
        /// </summary>
        static int _s_set_tfTween1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfTween1 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfTween2.
        /// </summary>
        static int _s_set_tfTween2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfTween2 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfTween3; returns 0.
        /// </summary>
        static int _s_set_tfTween3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfTween3 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfTitleTween1 from slot 2.
        /// </summary>
        static int _s_set_tfTitleTween1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfTitleTween1 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfTitleTween2.
        /// </summary>
        static int _s_set_tfTitleTween2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfTitleTween2 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfTitleTween3.
        /// </summary>
        static int _s_set_tfTitleTween3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfTitleTween3 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns TF1 from a Transform in slot 2.
        /// </summary>
        static int _s_set_TF1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.TF1 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns TF2.
        /// </summary>
        static int _s_set_TF2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.TF2 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns TF3; returns 0.
        /// </summary>
        static int _s_set_TF3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.TF3 = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns usv1 from a UIScrollView in slot 2.
        /// </summary>
        static int _s_set_usv1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.usv1 = (UIScrollView)translator.GetObject(L, 2, typeof(UIScrollView));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns usv2.
        /// </summary>
        static int _s_set_usv2(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.usv2 = (UIScrollView)translator.GetObject(L, 2, typeof(UIScrollView));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns usv3.
        /// </summary>
        static int _s_set_usv3(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.usv3 = (UIScrollView)translator.GetObject(L, 2, typeof(UIScrollView));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labTitle from a UILabel in slot 2.
        /// </summary>
        static int _s_set_labTitle(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labTitle = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labList1Name.
        /// </summary>
        static int _s_set_labList1Name(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labList1Name = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labList2Name.
        /// </summary>
        static int _s_set_labList2Name(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labList2Name = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labList3Name; returns 0.
        /// </summary>
        static int _s_set_labList3Name(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labList3Name = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfTopItem from a Transform.
        /// </summary>
        static int _s_set_tfTopItem(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfTopItem = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns Table from a UIGrid in slot 2.
        /// </summary>
        static int _s_set_Table(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.Table = (UIGrid)translator.GetObject(L, 2, typeof(UIGrid));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns MainTexture from a UITexture.
        /// </summary>
        static int _s_set_MainTexture(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.MainTexture = (UITexture)translator.GetObject(L, 2, typeof(UITexture));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns goStrenLevelUp from a GameObject.
        /// </summary>
        static int _s_set_goStrenLevelUp(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.goStrenLevelUp = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns goStrenStars.
        /// </summary>
        static int _s_set_goStrenStars(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.goStrenStars = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns StarEffect.
        /// </summary>
        static int _s_set_StarEffect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.StarEffect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns ForgeEffect; returns 0.
        /// </summary>
        static int _s_set_ForgeEffect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.ForgeEffect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns goStrenAttChange.
        /// </summary>
        static int _s_set_goStrenAttChange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.goStrenAttChange = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns goStrenNeed.
        /// </summary>
        static int _s_set_goStrenNeed(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.goStrenNeed = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labStrenCoinNum from a UILabel.
        /// </summary>
        static int _s_set_labStrenCoinNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labStrenCoinNum = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labStrenRate.
        /// </summary>
        static int _s_set_labStrenRate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labStrenRate = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns StrenItemName.
        /// </summary>
        static int _s_set_StrenItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.StrenItemName = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns StrenItemScore.
        /// </summary>
        static int _s_set_StrenItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.StrenItemScore = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns StrengIcon; slot 2 must yield a GuiBagItem, not a UILabel.
        /// </summary>
        static int _s_set_StrengIcon(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.StrengIcon = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns ismax from a GameObject.
        /// </summary>
        static int _s_set_ismax(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.ismax = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns notmax.
        /// </summary>
        static int _s_set_notmax(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.notmax = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfStones from a Transform.
        /// </summary>
        static int _s_set_tfStones(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfStones = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labOperate.
        /// </summary>
        static int _s_set_labOperate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labOperate = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns StoneItemName.
        /// </summary>
        static int _s_set_StoneItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.StoneItemName = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns StoneItemScore; returns 0.
        /// </summary>
        static int _s_set_StoneItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.StoneItemScore = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns goToTips from a GameObject.
        /// </summary>
        static int _s_set_goToTips(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.goToTips = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns panlPos from a Transform.
        /// </summary>
        static int _s_set_panlPos(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.panlPos = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns AttList, which takes a Transform.
        /// </summary>
        static int _s_set_AttList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.AttList = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns InlayIcon from a GuiBagItem.
        /// </summary>
        static int _s_set_InlayIcon(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.InlayIcon = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns InlayEffect from a GameObject.
        /// </summary>
        static int _s_set_InlayEffect(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.InlayEffect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labLevelFrom.
        /// </summary>
        static int _s_set_labLevelFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labLevelFrom = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labLevelTo.
        /// </summary>
        static int _s_set_labLevelTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labLevelTo = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttDes.
        /// </summary>
        static int _s_set_labAttDes(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttDes = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttDesSp.
        /// </summary>
        static int _s_set_labAttDesSp(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttDesSp = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttDesEffSp.
        /// </summary>
        static int _s_set_labAttDesEffSp(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttDesEffSp = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttDesEff.
        /// </summary>
        static int _s_set_labAttDesEff(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttDesEff = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttDes1.
        /// </summary>
        static int _s_set_labAttDes1(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttDes1 = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttFrom.
        /// </summary>
        static int _s_set_labAttFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttFrom = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttTo; returns 0.
        /// </summary>
        static int _s_set_labAttTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttTo = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns goNeed from a GameObject.
        /// </summary>
        static int _s_set_goNeed(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.goNeed = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labCoinNum.
        /// </summary>
        static int _s_set_labCoinNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labCoinNum = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labRateNum.
        /// </summary>
        static int _s_set_labRateNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labRateNum = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns AspItemName.
        /// </summary>
        static int _s_set_AspItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.AspItemName = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns AspItemScore.
        /// </summary>
        static int _s_set_AspItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.AspItemScore = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfPetAtts from a Transform.
        /// </summary>
        static int _s_set_tfPetAtts(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfPetAtts = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns tfPetNeed.
        /// </summary>
        static int _s_set_tfPetNeed(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.tfPetNeed = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labPetCoinNum.
        /// </summary>
        static int _s_set_labPetCoinNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labPetCoinNum = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labPetRateNum.
        /// </summary>
        static int _s_set_labPetRateNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labPetRateNum = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PetItemName.
        /// </summary>
        static int _s_set_PetItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PetItemName = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PetItemScore.
        /// </summary>
        static int _s_set_PetItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PetItemScore = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttSoulLevelFrom.
        /// </summary>
        static int _s_set_labAttSoulLevelFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttSoulLevelFrom = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labAttSoulLevelTo.
        /// </summary>
        static int _s_set_labAttSoulLevelTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labAttSoulLevelTo = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns sliderCurrentSoulValue from a UISlider; only the reference changes, not the
        /// slider's value.
        /// </summary>
        static int _s_set_sliderCurrentSoulValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.sliderCurrentSoulValue = (UISlider)translator.GetObject(L, 2, typeof(UISlider));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labSoulAttFrom.
        /// </summary>
        static int _s_set_labSoulAttFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labSoulAttFrom = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labSoulAttTo.
        /// </summary>
        static int _s_set_labSoulAttTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labSoulAttTo = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labSoulCost.
        /// </summary>
        static int _s_set_labSoulCost(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labSoulCost = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labSoulOwn.
        /// </summary>
        static int _s_set_labSoulOwn(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labSoulOwn = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns SoulItemName.
        /// </summary>
        static int _s_set_SoulItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.SoulItemName = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns SoulItemScore.
        /// </summary>
        static int _s_set_SoulItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.SoulItemScore = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns SoulIcon from a GuiBagItem.
        /// </summary>
        static int _s_set_SoulIcon(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.SoulIcon = (GuiBagItem)translator.GetObject(L, 2, typeof(GuiBagItem));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labReSoulLevelFrom.
        /// </summary>
        static int _s_set_labReSoulLevelFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labReSoulLevelFrom = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labReSoulLevelTo.
        /// </summary>
        static int _s_set_labReSoulLevelTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labReSoulLevelTo = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns sliderCurrentReSoulValue from a UISlider reference.
        /// </summary>
        static int _s_set_sliderCurrentReSoulValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.sliderCurrentReSoulValue = (UISlider)translator.GetObject(L, 2, typeof(UISlider));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labReSoulAttFrom.
        /// </summary>
        static int _s_set_labReSoulAttFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labReSoulAttFrom = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labReSoulAttTo.
        /// </summary>
        static int _s_set_labReSoulAttTo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labReSoulAttTo = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labReSoulNum.
        /// </summary>
        static int _s_set_labReSoulNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labReSoulNum = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns labReSoulOwn.
        /// </summary>
        static int _s_set_labReSoulOwn(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.labReSoulOwn = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns _titleShow from a TitleShow in slot 2.
        /// </summary>
        static int _s_set__titleShow(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked._titleShow = (TitleShow)translator.GetObject(L, 2, typeof(TitleShow));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns ReSoulItemName.
        /// </summary>
        static int _s_set_ReSoulItemName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.ReSoulItemName = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns ReSoulItemScore.
        /// </summary>
        static int _s_set_ReSoulItemScore(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.ReSoulItemScore = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns PetModel from a GameObject.
        /// </summary>
        static int _s_set_PetModel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.PetModel = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns forgTemps; slot 2 must convert to a GameObject array, and a single GameObject
        /// fails the cast.
        /// </summary>
        static int _s_set_forgTemps(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.forgTemps = (UnityEngine.GameObject[])translator.GetObject(L, 2, typeof(UnityEngine.GameObject[]));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns effGo from a GameObject, the last field writable from Lua; returns 0.
        /// </summary>
        static int _s_set_effGo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
                ForgePanel __cl_gen_to_be_invoked = (ForgePanel)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.effGo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
    }
}
