/*
 * Wraps a base list service for remote calls. Every method builds a HashObject from parallel name
 * and value arrays and passes it to the inherited Invoke together with the remote method name.
 * GetPath, GetTypeidAll, BatchDeleteBase and UpdateCache each come in two forms: one hands the
 * result to an onSuccess callback, and the other returns it directly. Delete, Stop, Start and
 * Export have only the callback form.
 */
using System;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class BtypeListServiceProxy : PageServiceProxy
	{
		public BtypeListServiceProxy():base("CarpaServer/CarpaServer.Base.BtypeListService.ajax")
		{}
		public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string[] paramKeys=new string[]{"typeId"};
			object[] paramValues=new object[]{typeId};
			base.Invoke<string>("GetPath",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// This overload returns the path string directly; it builds the same "typeId" payload as
		/// the callback form above.
		/// </summary>
		public string GetPath(string typeId)
		{
			string[] paramKeys=new string[]{"typeId"};
			object[] paramValues=new object[]{typeId};
			return base.Invoke<string>("GetPath",new HashObject(paramKeys,paramValues));
		}
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			base.Invoke<bool>("Delete",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// The key here is "typeid", all in lower case, unlike the "typeId" used by GetPath; keep
		/// each key's spelling exactly as written. The IList result is passed to onSuccess.
		/// </summary>
		public void GetTypeidAll(string typeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			string[] paramKeys=new string[]{"typeid"};
			object[] paramValues=new object[]{typeid};
			base.Invoke<IList>("GetTypeidAll",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Returns the IList from the remote GetTypeidAll directly instead of through a callback.
		/// </summary>
		public IList GetTypeidAll(string typeid)
		{
			string[] paramKeys=new string[]{"typeid"};
			object[] paramValues=new object[]{typeid};
			return base.Invoke<IList>("GetTypeidAll",new HashObject(paramKeys,paramValues));
		}
		/// <summary>
		/// count is an Int32 that is boxed into the object array beside obj, and the Int32 result
		/// is delivered to onSuccess.
		/// </summary>
		public void BatchDeleteBase(IHashObject obj, Int32 count, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","count"};
			object[] paramValues=new object[]{obj,count};
			base.Invoke<Int32>("BatchDeleteBase",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Sends the same obj and count payload as the callback form and returns the Int32 result
		/// directly.
		/// </summary>
		public Int32 BatchDeleteBase(IHashObject obj, Int32 count)
		{
			string[] paramKeys=new string[]{"obj","count"};
			object[] paramValues=new object[]{obj,count};
			return base.Invoke<Int32>("BatchDeleteBase",new HashObject(paramKeys,paramValues));
		}
		/// <summary>
		/// Stop carries the stop flag as a third parameter beside obj and pagerId, so one remote
		/// method serves both directions.
		/// </summary>
		public void Stop(IHashObject obj, string pagerId, Boolean stop, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId","stop"};
			object[] paramValues=new object[]{obj,pagerId,stop};
			base.Invoke<bool>("Stop",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			base.Invoke<bool>("Start",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// UpdateCache takes no arguments, so an empty HashObject is sent, and the non-generic
		/// handler receives no result value.
		/// </summary>
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("UpdateCache",new HashObject(),onSuccess,null);
		}
		/// <summary>
		/// This form of UpdateCache is not a callback and has no result to hand back to the caller.
		/// </summary>
		public void UpdateCache()
		{
			base.Invoke("UpdateCache",new HashObject());
		}
        /// <summary>
        /// Export sends filepath, queryParam and usercode under matching keys in that order, and
        /// its string result arrives through onSuccess.
        /// </summary>
        public void Export(string filepath, IHashObject queryParam, string usercode, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
			
			string methodName = "Export";
			string[] parameterNames = new string[]{"filepath","queryParam","usercode"};
			object[] parameterValues = new object[]{filepath,queryParam,usercode};
			base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
