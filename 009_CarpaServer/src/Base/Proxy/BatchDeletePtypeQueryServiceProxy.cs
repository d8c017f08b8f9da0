/*
 * Wraps one remote operation, GetTypeidAll, bound to the service path given to the base class. It
 * sends a single typeid string under the key "typeid". Callers choose between a callback overload
 * that returns nothing and a direct overload that returns the IList from Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class BatchDeletePtypeQueryServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BatchDeletePtypeQueryServiceProxy() : base("CarpaServer/CarpaServer.Base.BatchDeletePtypeQueryService.ajax")
		{
		}
		
		/// <summary>
		/// Callback overload: the list is handed to onSuccess, and the method itself returns
		/// nothing.
		/// </summary>
		public void GetTypeidAll(
		/* param */System.String typeid,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetTypeidAll",
				new Carpa.Collections.HashObject(new string[] { "typeid" }, typeid),
				onSuccess
			);
		}
		
		public System.Collections.IList GetTypeidAll(
		/* param */System.String typeid
		)
		{
			return this.Invoke<System.Collections.IList>(
				"GetTypeidAll",
				new Carpa.Collections.HashObject(new string[] { "typeid" }, typeid)
			);
		}
	}
}
