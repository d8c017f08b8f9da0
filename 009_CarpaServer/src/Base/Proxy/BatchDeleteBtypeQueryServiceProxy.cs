/*
 * Proxy for the BatchDeleteBtypeQueryService address whose single operation, GetTypeidAll, sends
 * one typeid string and yields a non-generic IList, either to a callback or as a return value.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.BatchDeleteBtypeQueryServiceProxy
	/// </summary>
	public class BatchDeleteBtypeQueryServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// BatchDeleteBtypeQueryServiceProxy类的构造函数
		/// </summary>
		public BatchDeleteBtypeQueryServiceProxy() : base("CarpaServer/CarpaServer.Base.BatchDeleteBtypeQueryService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetTypeidAll
		///</summary>
		public void GetTypeidAll(string typeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetTypeidAll", new HashObject(new string[]{"typeid" }, new object[]{typeid }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetTypeidAll
		///</summary>
		public IList GetTypeidAll(string typeid)
		{
			// Blocking form of the call above; the IList comes back untyped, so callers must cast
			// its elements.
			return Invoke<IList>("GetTypeidAll", new HashObject(new string[]{"typeid" }, new object[]{typeid }));
		}
	}
}
