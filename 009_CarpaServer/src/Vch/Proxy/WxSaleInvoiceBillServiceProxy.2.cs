/*
 * Proxy that derives from GoodsBillServiceProxy instead of the page service base, and adds
 * LoadWxBill. LoadWxBill sends billnumberIds as one string and delivers an IHashObject to the
 * callback.
 */
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class WxSaleInvoiceBillServiceProxy : GoodsBillServiceProxy
    {
		/// <summary>
		/// The endpoint path is passed to GoodsBillServiceProxy's constructor, not directly to the
		/// page service base.
		/// </summary>
		public WxSaleInvoiceBillServiceProxy():base("CarpaServer/CarpaServer.Vch.WxSaleInvoiceBillService.ajax") {}
		public void LoadWxBill(string billnumberIds,Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			
			string methodName = "LoadWxBill";
			string[] parameterNames = new string[]{"billnumberIds"};
			object[] parameterValues = new object[]{billnumberIds};
			// billnumberIds is sent as a single string. The proxy does no splitting or parsing of
			// it.
			base.Invoke<IHashObject>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
