/*
 * Wraps a list service for remote calls. Each method packs its arguments into a HashObject, with
 * names and values in matching order, and passes it with the remote method name to the inherited
 * Invoke. Delete and GetPath each have a callback form and a form that returns the result
 * directly. Stop, Start and StopBuy have only callback forms, and StopBuy uses the non-generic
 * handler because it has no result value.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	public class PtypeListServiceProxy : PageServiceProxy
	{
		public PtypeListServiceProxy():base("CarpaServer/CarpaServer.QP.Base.PtypeListService.ajax")
		{}
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			base.Invoke<bool>("Delete",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Returns the bool from the remote Delete directly and uses the same obj and pagerId
		/// payload as the callback form.
		/// </summary>
		public bool Delete(IHashObject obj, string pagerId)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			return base.Invoke<bool>("Delete",new HashObject(paramKeys,paramValues));
		}
		/// <summary>
		/// This Stop sends no stop flag, unlike the Atype and Btype proxies, so only obj and
		/// pagerId reach the remote method.
		/// </summary>
		public void Stop(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			base.Invoke<bool>("Stop",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			base.Invoke<bool>("Start",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// val is an Int32 that is boxed beside ptypeid. The non-generic Invoke and handler mean
		/// that no value comes back, so onSuccess only signals completion.
		/// </summary>
		public void StopBuy(string ptypeid, Int32 val, WebServiceSucceedEventHandler onSuccess)
		{
			string[] paramKeys=new string[]{"ptypeid","val"};
			object[] paramValues=new object[]{ptypeid,val};
			base.Invoke("StopBuy",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string[] paramKeys=new string[]{"typeId"};
			object[] paramValues=new object[]{typeId};
			base.Invoke<string>("GetPath",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Returns the path string directly; the key is "typeId", written exactly as in the
		/// callback form above.
		/// </summary>
		public string GetPath(string typeId)
		{
			string[] paramKeys=new string[]{"typeId"};
			object[] paramValues=new object[]{typeId};
			return base.Invoke<string>("GetPath",new HashObject(paramKeys,paramValues));
		}
	}
}
