/*
 * Wraps a list service for remote use: each method puts its arguments into a HashObject, with each
 * name at the same index as its value, and passes it with the remote method name to the inherited
 * Invoke. GetPath has a callback form and a form that returns the string directly. Delete, Stop
 * and Start have only callback forms, and each sends the row object together with a pagerId.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class AtypeListServiceProxy : PageServiceProxy
	{
		public AtypeListServiceProxy():base("CarpaServer/CarpaServer.Base.AtypeListService.ajax")
		{}
		public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string[] paramKeys=new string[]{"typeId"};
			object[] paramValues=new object[]{typeId};
			base.Invoke<string>("GetPath",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Sends the same request as the overload above, but the string comes back as the return
		/// value instead of through onSuccess.
		/// </summary>
		public string GetPath(string typeId)
		{
			string[] paramKeys=new string[]{"typeId"};
			object[] paramValues=new object[]{typeId};
			return base.Invoke<string>("GetPath",new HashObject(paramKeys,paramValues));
		}
		/// <summary>
		/// The bool result of the remote Delete is passed to onSuccess; nothing is returned to the
		/// caller.
		/// </summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj","pagerId"};
			object[] paramValues=new object[]{obj,pagerId};
			base.Invoke<bool>("Delete",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Unlike Start, Stop sends a third entry, the stop flag, so one remote method can receive
		/// both true and false.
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
	}
}
