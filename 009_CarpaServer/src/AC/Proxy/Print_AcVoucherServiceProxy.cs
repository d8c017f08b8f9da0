/*
 * Forwards three operations to the service at the path passed to the base constructor. Each
 * operation has a callback form and a returning form that share the same operation name and
 * argument key. The string given to Invoke names the remote method and the HashObject key names
 * its parameter. Renaming a C# method or parameter here does not change what is sent, but editing
 * either string does.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.AC.Proxy
{
	public class Print_AcVoucherServiceProxy : PageServiceProxy
	{
		public Print_AcVoucherServiceProxy()
			: base("CarpaServer/CarpaServer.AC.Print_AcVoucherService.ajax")
		{
		}
	
		/// <summary>
		/// Sends its argument under the key "data", while the other two operations use "par".
		/// </summary>
		public void doUpdateVoucherStypeIndex(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("doUpdateVoucherStypeIndex", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
		}
	
		public int doUpdateVoucherStypeIndex(IHashObject data)
		{
			return base.Invoke<int>("doUpdateVoucherStypeIndex", new HashObject(new String[] { "data" }, new Object[] { data }));
		}
	
		public void UpdatePrintStyleIndex(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("UpdatePrintStyleIndex", new HashObject(new String[] { "par" }, new Object[] { par }), onSuccess, null);
		}
	
		public IHashObject UpdatePrintStyleIndex(IHashObject par)
		{
			return base.Invoke<IHashObject>("UpdatePrintStyleIndex", new HashObject(new String[] { "par" }, new Object[] { par }));
		}
	
		public void GetPrintStyleIndex(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetPrintStyleIndex", new HashObject(new String[] { "par" }, new Object[] { par }), onSuccess, null);
		}
	
		public IHashObject GetPrintStyleIndex(IHashObject par)
		{
			return base.Invoke<IHashObject>("GetPrintStyleIndex", new HashObject(new String[] { "par" }, new Object[] { par }));
		}
	}
}
