/*
 * Proxy for the help menu page that routes three lookups to the MenuService ajax endpoint, each
 * delivering an IList through its callback. GetMenu takes no input. The two list lookups differ
 * only in whether the parent is identified by its key or by its displayed text.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Help.Proxy
{
	/// <summary>
	/// MenuServiceProxy 菜单ajaxProxy
	/// </summary>
	public class MenuServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public MenuServiceProxy() :
			base("CarpaServer/CarpaServer.Help.MenuService.ajax")
		{
		}
		
		#region GetMenu(获取菜单分组信息)
		/// <summary>
		/// GetMenu(获取菜单分组信息)(异步调用)
		/// </summary>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetMenu(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetMenu",
				new HashObject(),
				onSuccess);
		}
		#endregion
		
		#region GetMenuListByParentKey(获取菜单列表信息)
		/// <summary>
		/// GetMenuListByParentKey(获取菜单列表信息)(异步调用)
		/// </summary>
		/// <param name="key">当前的菜单键值</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetMenuListByParentKey(string key, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The parent's key is sent under "key". Use GetMenuListByParentText when only the menu
			// name is known.
			Invoke<IList>("GetMenuListByParentKey",
				new HashObject(new string[] { "key" }, key),
				onSuccess);
		}
		#endregion
		
		#region GetMenuListByParentText(获取菜单列表信息)
		/// <summary>
		/// GetMenuListByParentText(获取菜单列表信息)(异步调用)
		/// </summary>
		/// <param name="text">菜单名称</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetMenuListByParentText(string text, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Gives the same reply shape as the key lookup, but the parent is sent as its name
			// under "text".
			Invoke<IList>("GetMenuListByParentText",
				new HashObject(new string[] { "text" }, text),
				onSuccess);
		}
		#endregion
		
	}
}
