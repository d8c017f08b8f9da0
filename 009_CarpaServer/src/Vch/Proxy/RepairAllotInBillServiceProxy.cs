/*
 * Extends GoodsBillServiceProxy with two calls to the bill service at its path. GetCostPrice sends
 * a ktypeid and a list of details and gets a list back. GetStockPrintInfo sends stockInfo whole
 * and gets an IHashObject back. Both deliver their results only through onSuccess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class RepairAllotInBillServiceProxy : GoodsBillServiceProxy
	{
		public RepairAllotInBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.RepairAllotInBillService.ajax")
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
