/*
 * Adds one initializer to XLua's LuaEnv that pairs nine types with their generated wrapper
 * __Register methods, passing each pair to the translator's DelayWrapLoader instead of calling the
 * registration here.
 */
using System.Collections.Generic;
using XLua;
namespace CSObjectWrap
{
    public class XLua_Gen_Initer_Register__
    {
		
		/// <summary>
		/// A static constructor runs at most once, so the initializer is added only once however
		/// often this class is touched.
		/// </summary>
		static XLua_Gen_Initer_Register__()
		{
		    XLua.LuaEnv.AddIniter((luaenv, translator) => {
			
                translator.DelayWrapLoader(typeof(UnityEngine.GameObject), UnityEngineGameObjectWrap.__Register);
                // Only the exact closed type Dictionary<string, int> is paired here, so other
                // Dictionary instantiations are not tied to this wrapper.
                translator.DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, int>), SystemCollectionsGenericDictionary_2SystemStringSystemInt32Wrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Debug), UnityEngineDebugWrap.__Register);
                translator.DelayWrapLoader(typeof(UIDrawCall), UIDrawCallWrap.__Register);
                translator.DelayWrapLoader(typeof(UIInput), UIInputWrap.__Register);
                translator.DelayWrapLoader(typeof(UIWidget), UIWidgetWrap.__Register);
                translator.DelayWrapLoader(typeof(MediaPlayerCtrl), MediaPlayerCtrlWrap.__Register);
                translator.DelayWrapLoader(typeof(ForgePanel), ForgePanelWrap.__Register);
                translator.DelayWrapLoader(typeof(ComposePanel), ComposePanelWrap.__Register);
                
		    });
		}
		
        
    }
}
