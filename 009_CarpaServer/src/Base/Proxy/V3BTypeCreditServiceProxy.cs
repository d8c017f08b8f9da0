/*
 * Forwards Save with one IHashObject under the key "data". The Int32 result reaches the caller
 * through onSuccess, since only the callback overload is declared.
 */
using System;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class V3BTypeCreditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public V3BTypeCreditServiceProxy() : base("CarpaServer/CarpaServer.Base.V3BTypeCreditService.ajax")
		{
		}
		
		public void Save(
		/* param */Carpa.Collections.IHashObject data,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess
		)
		{
			this.Invoke<System.Int32>(
				"Save",
				new Carpa.Collections.HashObject(new string[] { "data" }, data),
				onSuccess
			);
		}
	}
}
