/*
 * Sends a DelData request with one IHashObject under the key "data". The Int32 result reaches the
 * caller only through onSuccess, because no returning overload is declared.
 */
using System;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class CarriageUnitListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CarriageUnitListServiceProxy() : base("CarpaServer/CarpaServer.Base.CarriageUnitListService.ajax")
		{
		}
		
		public void DelData(
		/* param */Carpa.Collections.IHashObject data,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess
		)
		{
			this.Invoke<System.Int32>(
				"DelData",
				new Carpa.Collections.HashObject(new string[] { "data" }, data),
				onSuccess
			);
		}
	}
}
