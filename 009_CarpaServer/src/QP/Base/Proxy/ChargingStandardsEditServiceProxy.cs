/*
 * Client-side proxy for the charging-standards edit service, with one save call.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	public class ChargingStandardsEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ChargingStandardsEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.ChargingStandardsEditService.ajax")
		{
		}
		public void SaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
		// The map is sent under "data". The int result goes to onSuccess, and no returning
		// overload exists.
		base.Invoke<int>("SaveData", new Carpa.Collections.HashObject(new string[] {"data"},new object[] {data}), onSuccess, null);}
	}
}
