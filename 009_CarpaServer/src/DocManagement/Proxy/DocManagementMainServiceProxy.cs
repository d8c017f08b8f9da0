/*
 * Proxy for the document management page that maps each method to an operation of the
 * DocManagementMainService ajax endpoint. Operations that carry a record send it whole as one
 * IHashObject under the key "data", and operations with no input send an empty HashObject. Save,
 * ShareFile and DelFile use the untyped callback, so they report completion without a result
 * value. DelData and the tree and capacity calls deliver typed results.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.DocManagement.Proxy
{
	/// <summary>
	/// DocManagementMainServiceProxy 文档管理主体ajaxProxy
	/// </summary>
	public class DocManagementMainServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public DocManagementMainServiceProxy() :
			base("CarpaServer/CarpaServer.DocManagement.DocManagementMainService.ajax")
		{
		}
		
		#region GetTree(加载树)
		/// <summary>
		/// GetTree(加载树)(异步调用)
		/// </summary>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetTree(WebServiceSucceedEventHandler<object> onSuccess)
		{
			// There are no arguments, so an empty HashObject is sent. The tree arrives as a plain
			// object, and the caller must cast it.
			Invoke<object>("GetTree",
				new HashObject(),
				onSuccess);
		}
		#endregion
		
		#region DelData(删除指定的数据)
		/// <summary>
		/// DelData(删除指定的数据)(异步调用)
		/// </summary>
		/// <param name="data">要删除的数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Unlike DelFile, this call hands onSuccess an int from the server rather than only
			// signalling completion.
			Invoke<int>("DelData",
				new HashObject(new string[] { "data" }, data),
				onSuccess);
		}
		#endregion
		
		#region Save(保存节点以及信息)
		/// <summary>
		/// Save(保存节点以及信息)(异步调用)
		/// </summary>
		/// <param name="data">包含节点ID，父节点ID，和操作人员的数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("Save",
				new HashObject(new string[] { "data" }, data),
				onSuccess);
		}
		#endregion
		
		#region ShareFile(共享附件给部门员工)
		/// <summary>
		/// ShareFile(共享附件给部门员工)(异步调用)
		/// </summary>
		/// <param name="data">共享数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void ShareFile(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("ShareFile",
				new HashObject(new string[] { "data" }, data),
				onSuccess);
		}
		#endregion
		
		#region DelFile(删除附件)
		/// <summary>
		/// DelFile(删除附件)(异步调用)
		/// </summary>
		/// <param name="data">要删除的数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void DelFile(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("DelFile",
				new HashObject(new string[] { "data" }, data),
				onSuccess);
		}
		#endregion
		
		#region GetCapacity(获取数据库空间信息)
		/// <summary>
		/// GetCapacity(获取数据库空间信息)(异步调用)
		/// </summary>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetCapacity(WebServiceSucceedEventHandler<string> onSuccess)
		{
			// Asynchronous form: the capacity text is passed to onSuccess.
			Invoke<string>("GetCapacity",
				new HashObject(),
				onSuccess);
		}
		
		/// <summary>
		/// GetCapacity(获取数据库空间信息)(阻塞式调用<路过>)
		/// </summary>
		/// <returns>执行结果</returns>
		public string GetCapacity()
		{
			// Blocking form: the caller waits for the same "GetCapacity" operation and gets its
			// string back directly.
			return Invoke<string>("GetCapacity",
				new HashObject());
		}
		#endregion
		
	}
}
