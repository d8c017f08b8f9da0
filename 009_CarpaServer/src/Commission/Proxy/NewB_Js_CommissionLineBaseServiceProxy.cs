/*
 * Client-side proxy for the commission-line service. It sends one remote call, getHaveData, and
 * hands back its boolean result.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Commission.Proxy
{
	public class NewB_Js_CommissionLineBaseServiceProxy : Carpa.Net.PageServiceProxy
	{
		public NewB_Js_CommissionLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.NewB_Js_CommissionLineBaseService.ajax")
		{
		}
		public void getHaveData(Carpa.Collections.IHashObject queryParams, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		// The filter map is wrapped under the single key "queryParams". The bool result reaches
		// onSuccess, and null is passed as the last argument.
		base.Invoke<bool>("getHaveData", new Carpa.Collections.HashObject(new string[] {"queryParams"},new object[] {queryParams}), onSuccess, null);}
	}
}
