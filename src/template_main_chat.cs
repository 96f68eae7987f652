/*
 * Renders one chat line into a RichText. System and special messages get the system sprite and
 * plain padded text. Player messages get a channel sprite, a clickable name, a channel colour and
 * padding sized by VIP status. SetText then swaps each key of the database's chat colour table for
 * its value before the text is set.
 */
using UnityEngine;
using NetSocket;
using Cross;

public class template_main_chat : MonoBehaviour
{
		// Public members
		public UISprite _type;
		public UISprite _vip;
		public RichText _text;
		NetSocket.Request.s2c_chat_msg cacheMsg;
		private const string vipspace = "                 ";
		private const string normalspace = "          ";
		
		public void UpdateMsg(NetSocket.Request.s2c_chat_msg msg)
		{
				if (cacheMsg == msg)
						return;

				if (msg.tp == 6 && msg.spec == null) {
						_type.spriteName = "系统";
						SetText (normalspace + msg.msg);
						_vip.gameObject.SetActive (false);
						return;
				}

				if (msg != null && msg.spec != null) {
						_type.spriteName = "系统";
						var spec = UIUtility.CacheSpecChatData (msg);
						if (spec != null) {
								if (spec.ContainsKey ("msg"))
										SetText (normalspace + (string)spec ["msg"]);
						} else {
								SetText (normalspace + UIUtility.CacheSpecChatText (msg));
						}
						_vip.gameObject.SetActive (false);
						return;
				}

				string name = UIUtility.GetnamebyType ((int)msg.tp);
				_type.spriteName = name;
				//	combine nametext
				string nametext = string.Empty;
				// The local player's own messages show a localized label with no link. Other
				// senders get a url tag carrying their name and cid, as
				// openui_checkTip_<name>_<cid>.
				if (msg.cid == PlayerManager.characterInfo.cid) {
						nametext = "[u][28e7f8]" + SystemManager.database.GetLanguagePark ("chat", "text_me") + "[-][/u]";
				} else {
						nametext = "[u][url=openui_checkTip_" + msg.nm + "_" + msg.cid + "][28e7f8]" + msg.nm + "[-][/url][/u]";
				}

				string msgText = SystemManager.database.ShieldString (msg.msg);
				// Messages holding "yy=" are replaced by a marker and the number after it divided
				// by 1000, so "yy=5000" shows as @ef99 5".
				if (!msgText.IsNullOrEmpty () && msgText.Contains ("yy=")) {
						string[] temp = msgText.split ("yy=");
						msgText = "@ef99 " + (temp [1].ToInt () / 1000) + "\"";
				}


				//	combine msgtext
				string msgColor = string.Empty;
				if (msg.tp == 2) {		//表示帮派频道
						msgColor = "[FFA500]";						
				} else if (msg.tp == 3) {		//表示系统频道
						msgColor = "[50FCFC]";				
				} else if (msg.tp == 4) {		//表示场景频道
						msgColor = "[50FCFC]";					
				} else if (msg.tp == 5) {		//表示传闻频道
						msgColor = "[FC00F7]";							
				} else if (msg.tp == 7) {		//表示悄悄话频道
						msgColor = "[FFFFFF]";				
				} else if (msg.tp == 10) {		//表示系统有偿播报频道
						msgColor = "[50FCFC]";						
				} 
		
				string textToSet = string.Empty;
				int textLength=0;
				// VIP senders get the longer padding together with the visible VIP sprite.
				if (msg.vip > 0) {
						_vip.gameObject.SetActive (true);
						textToSet = vipspace + nametext + ":" + msgColor + msgText;	
						SetText (textToSet);
				} else {
						_vip.gameObject.SetActive (false);
						textToSet = normalspace + nametext + ":" + msgColor + msgText;
						SetText (textToSet);
				}

		}
		
	private void SetText (string str)
		{
		// Replacements run in dictionary order, so a later key can also match text inserted by an
		// earlier one.
		foreach (var kvs in SystemManager.database.chatColorDict) 
		{
			if(str.Contains(kvs.Key))
			{
				str = str.Replace(kvs.Key,kvs.Value);
			}
		}
				_text.SetText (str);
		}

	
}
