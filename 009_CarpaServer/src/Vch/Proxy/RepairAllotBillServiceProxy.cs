/*
 * Extends GoodsBillServiceProxy for the RepairAllotBillService endpoint, passing its path to the
 * base constructor and adding two callback calls.
 */
using System.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class RepairAllotBillServiceProxy : GoodsBillServiceProxy
	{
		public RepairAllotBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairAllotBillService.ajax") {}

		/// <summary>
		/// ktypeid and the details list are sent together under their own keys, and the callback
		/// receives an IList.
		/// </summary>
		public void GetCostPrice(string ktypeid, IList details, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetCostPrice",new Carpa.Collections.HashObject(new string[]{"ktypeid","details"}, new object[]{ktypeid,details}), onSuccess);
		}


		public void GetStockPrintInfo(Carpa.Collections.IHashObject stockInfo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetStockPrintInfo",new Carpa.Collections.HashObject(new string[]{"stockInfo"}, new object[]{stockInfo}), onSuccess);
		}

	}
} 
