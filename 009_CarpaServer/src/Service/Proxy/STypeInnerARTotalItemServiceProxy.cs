using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// STypeInnerARTotalItemServiceProxy 客户内部管理层级头表
	/// </summary>
	public class STypeInnerARTotalItemServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public STypeInnerARTotalItemServiceProxy() :
			base("CarpaServer/CarpaServer.Service.STypeInnerARTotalItemService.ajax")
		{
		}
		
		#region Save(保存信息)
		/// <summary>
		/// Save(保存信息)(异步调用)
		/// </summary>
		/// <param name="obj">保存信息</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Save and Update take the same "obj" table and differ only in the server method they
			// call.
			Invoke<bool>("Save",
				new HashObject(new string[] { "obj" }, obj),
				onSuccess);
		}
		#endregion
		
		#region Update(更新信息)
		/// <summary>
		/// Update(更新信息)(异步调用)
		/// </summary>
		/// <param name="obj">更新信息</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Update(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The bool given to onSuccess is the server's answer; a false value still reaches this
			// callback.
			Invoke<bool>("Update",
				new HashObject(new string[] { "obj" }, obj),
				onSuccess);
		}
		#endregion
		
		#region Get(获取对应的值)
		/// <summary>
		/// Get(获取对应的值)(异步调用)
		/// </summary>
		/// <param name="obj">主键</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Get(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Here "obj" carries the key fields used for the lookup rather than a full record.
			Invoke<IHashObject>("Get",
				new HashObject(new string[] { "obj" }, obj),
				onSuccess);
		}
		#endregion
		
		#region Exists(判断是否存在对应的数据)
		/// <summary>
		/// Exists(判断是否存在对应的数据)(异步调用)
		/// </summary>
		/// <param name="obj">主键</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Exists(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Calling Exists before Save lets the caller choose between Save and Update.
			Invoke<bool>("Exists",
				new HashObject(new string[] { "obj" }, obj),
				onSuccess);
		}
		
		/// <summary>
		/// Exists(判断是否存在对应的数据)(阻塞式调用<路过>)
		/// </summary>
		/// <param name="obj">主键</param>
		/// <returns>执行结果</returns>
		public bool Exists(IHashObject obj)
		{
			// This blocking check holds the calling thread for a full round trip.
			return Invoke<bool>("Exists",
				new HashObject(new string[] { "obj" }, obj));
		}
		#endregion
		
	}
}
