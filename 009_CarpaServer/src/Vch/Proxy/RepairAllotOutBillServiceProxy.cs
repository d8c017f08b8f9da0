/*
 * Extends GoodsBillServiceProxy with GetCostPrice and GetStockPrintInfo, using the same operation
 * names and argument keys as the allot-in proxy but sending them to a different service path. Both
 * deliver their results only through onSuccess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class RepairAllotOutBillServiceProxy : GoodsBillServiceProxy
	{
		public RepairAllotOutBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.RepairAllotOutBillService.ajax")
		{
		}
	
		public void GetCostPrice(String ktypeid, IList details, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetCostPrice", new HashObject(new String[] { "ktypeid","details" }, new Object[] { ktypeid,details }), onSuccess, null);
		}
	
		public void GetStockPrintInfo(IHashObject stockInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new String[] { "stockInfo" }, new Object[] { stockInfo }), onSuccess, null);
		}
	}
}
