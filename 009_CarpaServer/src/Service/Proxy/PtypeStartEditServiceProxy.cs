/*
 * Forwards three operations to the page service at its path. SaveDate and NqtyRate deliver their
 * results only through onSuccess, while Account also has a form that returns the Boolean directly.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
	public class PtypeStartEditServiceProxy : PageServiceProxy
	{
		public PtypeStartEditServiceProxy()
			: base("CarpaServer/CarpaServer.Service.PtypeStartEditService.ajax")
		{
		}
	
		/// <summary>
		/// obj and rate travel together in one HashObject, and rate is stored there as a boxed
		/// decimal.
		/// </summary>
		public void SaveDate(IHashObject obj, decimal rate, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("SaveDate", new HashObject(new String[] { "obj","rate" }, new Object[] { obj,rate }), onSuccess, null);
		}
	
		public void Account(String ktypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("Account", new HashObject(new String[] { "ktypeid" }, new Object[] { ktypeid }), onSuccess, null);
		}
	
		public Boolean Account(String ktypeid)
		{
			return base.Invoke<Boolean>("Account", new HashObject(new String[] { "ktypeid" }, new Object[] { ktypeid }));
		}
	
		/// <summary>
		/// The decimal result reaches the caller only through onSuccess.
		/// </summary>
		public void NqtyRate(String ptypeid, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			base.Invoke<decimal>("NqtyRate", new HashObject(new String[] { "ptypeid" }, new Object[] { ptypeid }), onSuccess, null);
		}
	}
}
