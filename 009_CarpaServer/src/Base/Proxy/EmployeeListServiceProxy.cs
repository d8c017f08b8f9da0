/*
 * Client-side proxy that forwards employee-list calls to the service whose path is passed to the
 * PageServiceProxy base constructor. Each method packs its arguments into a HashObject and calls
 * Invoke with the service method name as a string. The HashObject is built from a name array and a
 * value array given in matching order. Methods that take a WebServiceSucceedEventHandler pass null
 * as the fourth argument and return nothing. The overloads without a handler return the typed
 * result from Invoke. The proxy holds no state of its own, so its calls need no set order.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 员工
	/// </summary>
	public class EmployeeListServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 员工
		/// </summary>
		public EmployeeListServiceProxy()
		:base("CarpaServer/CarpaServer.Base.EmployeeListService.ajax")
		{
		}
		
		
		/// <summary>
		/// The path of the category, given to the callback; the form below returns it.
		/// </summary>
		public void GetPath(System.String typeId,WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            // The key "typeId" and its value are listed in matching order, which is how every
            // request in this class is built.
            Invoke<System.String>("GetPath",new HashObject(new String[]{"typeId"},new Object[]{typeId}),onSuccess,null);
        }

		/// <summary>
		/// The same path, returned when the call completes.
		/// </summary>
		public string GetPath(string typeId)
		{
			return Invoke<string>("GetPath", new HashObject(new String[] { "typeId" }, new Object[] { typeId }));
		}
		
		
		/// <summary>
		/// Takes no arguments, so an empty HashObject is sent.
		/// </summary>
		public void GetSerVisible(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("GetSerVisible",new HashObject(),onSuccess,null);
        }
		
        public System.Boolean GetSerVisible()
        {
            return Invoke<System.Boolean>("GetSerVisible",new HashObject());
        }
		
		
		/// <summary>
		/// Delete, Stop, Start and SyncWdEmployeeInfo exist here only in the callback form, and no
		/// overload returns their result directly.
		/// </summary>
		public void Delete(IHashObject obj,System.String pagerId,WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("Delete",new HashObject(new String[]{"obj","pagerId"},new Object[]{obj,pagerId}),onSuccess,null);
        }
		
		
		public void GetTypeidAll(System.String typeid,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetTypeidAll",new HashObject(new String[]{"typeid"},new Object[]{typeid}),onSuccess,null);
        }
		
        public System.Collections.IList GetTypeidAll(System.String typeid)
        {
            return Invoke<System.Collections.IList>("GetTypeidAll",new HashObject(new String[]{"typeid"},new Object[]{typeid}));
        }
		
		
		/// <summary>
		/// The count value travels under its own key next to obj, not inside it.
		/// </summary>
		public void BatchDeleteBase(IHashObject obj,System.Int32 count,WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {
            Invoke<System.Int32>("BatchDeleteBase",new HashObject(new String[]{"obj","count"},new Object[]{obj,count}),onSuccess,null);
        }
		
        public System.Int32 BatchDeleteBase(IHashObject obj,System.Int32 count)
        {
            return Invoke<System.Int32>("BatchDeleteBase",new HashObject(new String[]{"obj","count"},new Object[]{obj,count}));
        }
		
		
		/// <summary>
		/// Stop carries a stop flag alongside obj and pagerId, while Start sends only obj and
		/// pagerId.
		/// </summary>
		public void Stop(IHashObject obj,System.String pagerId,System.Boolean stop,WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("Stop",new HashObject(new String[]{"obj","pagerId","stop"},new Object[]{obj,pagerId,stop}),onSuccess,null);
        }
		
		
		public void Start(IHashObject obj,System.String pagerId,WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("Start",new HashObject(new String[]{"obj","pagerId"},new Object[]{obj,pagerId}),onSuccess,null);
        }
		
		
		public void SyncWdEmployeeInfo(IHashObject obj,WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            Invoke<System.String>("SyncWdEmployeeInfo",new HashObject(new String[]{"obj"},new Object[]{obj}),onSuccess,null);
        }
		
		
		/// <summary>
		/// The key keeps the exact spelling "strEtypeId", and the reply arrives as an IHashObject.
		/// </summary>
		public void getRelationCount(System.String strEtypeId,WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("getRelationCount",new HashObject(new String[]{"strEtypeId"},new Object[]{strEtypeId}),onSuccess,null);
        }
		
        public IHashObject getRelationCount(System.String strEtypeId)
        {
            return Invoke<IHashObject>("getRelationCount",new HashObject(new String[]{"strEtypeId"},new Object[]{strEtypeId}));
        }
		
		
		/// <summary>
		/// UpdateCache uses the non-generic Invoke, so neither overload yields a value; the
		/// callback form takes a plain WebServiceSucceedEventHandler.
		/// </summary>
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("UpdateCache",new HashObject(),onSuccess,null);
        }
		
        public void UpdateCache()
        {
            Invoke("UpdateCache",new HashObject());
        }
	}
}
