/*
 * Forwards GetHit with one IHashObject under the key "param". The resulting IList reaches the
 * caller only through onSuccess, since no direct overload is declared.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.NavUrl.Proxy
{
	public class A8NavAlermServiceProxy : Carpa.Net.PageServiceProxy
	{
		public A8NavAlermServiceProxy() : base("CarpaServer/CarpaServer.NavUrl.A8NavAlermService.ajax")
		{
		}
		
		public void GetHit(
		/* param */Carpa.Collections.IHashObject param,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetHit",
				new Carpa.Collections.HashObject(new string[] { "param" }, param),
				onSuccess
			);
		}
	}
}
