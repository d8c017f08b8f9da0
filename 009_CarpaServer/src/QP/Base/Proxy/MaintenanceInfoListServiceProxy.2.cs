/*
 * Proxy for the maintenance item list page that forwards calls to the MaintenanceInfoListService
 * ajax endpoint. GetTree loads the tree with no input, and FindTreeNodeData fetches the rows for
 * one type id. DelData sends a data object under "data".
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	/// <summary>
	/// MaintenanceInfoListServiceProxy 维修款目ajaxProxy
	/// </summary>
	public class MaintenanceInfoListServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public MaintenanceInfoListServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Base.MaintenanceInfoListService.ajax")
		{
		}
		
		#region GetTree(加载树)
		/// <summary>
		/// GetTree(加载树)(异步调用)
		/// </summary>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetTree(WebServiceSucceedEventHandler<object> onSuccess)
		{
			// No input is needed, so an empty HashObject is sent. The tree is delivered as an
			// untyped object.
			Invoke<object>("GetTree",
				new HashObject(),
				onSuccess);
		}
		#endregion
		
		#region FindTreeNodeData(加载树)
		/// <summary>
		/// FindTreeNodeData(加载树)(异步调用)
		/// </summary>
		/// <param name="typeid">类型</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void FindTreeNodeData(string typeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The type id is sent under "typeid", and the matching rows come back as an IList.
			Invoke<IList>("FindTreeNodeData",
				new HashObject(new string[] { "typeid" }, typeid),
				onSuccess);
		}
		#endregion
		
		#region DelData(删除指定数据)
		/// <summary>
		/// DelData(删除指定数据)(异步调用)
		/// </summary>
		/// <param name="data">要删除的数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void DelData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			// This call uses the untyped callback, so the caller learns only that it completed,
			// not any result.
			Invoke("DelData",
				new HashObject(new string[] { "data" }, data),
				onSuccess);
		}
		#endregion
		
	}
}
