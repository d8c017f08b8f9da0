/*
 * Proxy for the DeptLineService address offering callback-only Save and Delete operations that
 * each report a bool. Both pass the record as an IHashObject, and Delete also sends a pagerId
 * string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.DeptLineServiceProxy
	/// </summary>
	public class DeptLineServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// DeptLineServiceProxy类的构造函数
		/// </summary>
		public DeptLineServiceProxy() : base("CarpaServer/CarpaServer.Base.DeptLineService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法Save
		///</summary>
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Save", new HashObject(new string[]{"obj" }, new object[]{obj }), onSuccess);
		}
		///<summary>
		///类型：Method
		///异步方法Delete
		///</summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Two entries are built from parallel arrays, so names and values must stay in the
			// same order: obj first, then pagerId.
			Invoke<bool>("Delete", new HashObject(new string[]{"obj","pagerId" }, new object[]{obj,pagerId }), onSuccess);
		}
	}
}
