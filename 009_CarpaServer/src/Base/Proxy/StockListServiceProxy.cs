/*
 * Client proxy for the Base StockListService ajax endpoint. Each method packs its arguments into a
 * HashObject keyed by parameter name and passes it, with the remote method name as a string, to
 * the inherited Invoke. Methods with an onSuccess parameter hand the result to that callback and
 * pass null as Invoke's last argument. The overloads without a callback return Invoke's result
 * directly. Nothing is stored between calls, so the methods can be called in any order.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class StockListServiceProxy : PageServiceProxy
	{
		public StockListServiceProxy() : base("CarpaServer/CarpaServer.Base.StockListService.ajax") { }

		public void GetPath(string typeId, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The key "typeId" and the value at the same position in the second array form the
			// single named argument, so renaming the C# parameter does not change the key that is
			// sent.
			Invoke<string>("GetPath",new Carpa.Collections.HashObject(new string[] { "typeId" },new object[] { typeId }),onSuccess,null);
		}

		/// <summary>
		/// The same path, returned when the call completes.
		/// </summary>
		public string GetPath(string typeId)
		{
			return Invoke<string>("GetPath", new Carpa.Collections.HashObject(new string[] { "typeId" }, new object[] { typeId }));
		}

		public void Delete(Carpa.Collections.IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Delete, Stop and Start all send the record in obj together with pagerId; Stop also
			// sends a stop flag, and Start sends no flag.
			Invoke<bool>("Delete",new Carpa.Collections.HashObject(new string[] { "obj","pagerId" },new object[] { obj,pagerId }),onSuccess,null);
		}

		public void SyncWdStockInfo(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("SyncWdStockInfo",new Carpa.Collections.HashObject(new string[] { "obj" },new object[] { obj }),onSuccess,null);
		}

		public void GetTypeidAll(string typeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("GetTypeidAll",new Carpa.Collections.HashObject(new string[] { "typeid" },new object[] { typeid }),onSuccess,null);
		}

		public System.Collections.IList GetTypeidAll(string typeid)
		{
			return Invoke<System.Collections.IList>("GetTypeidAll",new Carpa.Collections.HashObject(new string[] { "typeid" },new object[] { typeid }));
		}

		public void BatchDeleteBase(Carpa.Collections.IHashObject obj, int count, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			// count is sent as its own named argument beside obj; the int the service returns
			// reaches onSuccess here, or is returned by the overload below.
			Invoke<int>("BatchDeleteBase",new Carpa.Collections.HashObject(new string[] { "obj","count" },new object[] { obj,count }),onSuccess,null);
		}

		public int BatchDeleteBase(Carpa.Collections.IHashObject obj, int count)
		{
			return Invoke<int>("BatchDeleteBase",new Carpa.Collections.HashObject(new string[] { "obj","count" },new object[] { obj,count }));
		}

		public void Stop(Carpa.Collections.IHashObject obj, string pagerId, bool stop, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Stop",new Carpa.Collections.HashObject(new string[] { "obj","pagerId","stop" },new object[] { obj,pagerId,stop }),onSuccess,null);
		}

		public void Start(Carpa.Collections.IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Start",new Carpa.Collections.HashObject(new string[] { "obj","pagerId" },new object[] { obj,pagerId }),onSuccess,null);
		}

		public void UpdateCache(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			// Even with no arguments an empty HashObject is still sent, and the untyped Invoke
			// yields no result value.
			Invoke("UpdateCache",new Carpa.Collections.HashObject(),onSuccess,null);
		}

		public void UpdateCache()
		{
			Invoke("UpdateCache",new Carpa.Collections.HashObject());
		}
	} // End of class StockListServiceProxy
} // End of namespace CarpaServer.Base.Proxy
