/*
 * Points a page service proxy at the ProductPriceUpdateForBillService ajax endpoint and offers two
 * list-returning calls. Each call comes in a handler form and a returning form. GetGenerateData
 * sends a query object under the key "queryParams". GetCustomItemAndUnitInfo sends a single
 * product id string under "strPtypeid".
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy
{
    public class ProductPriceUpdateForBillServiceProxy : PageServiceProxy
    {
        public ProductPriceUpdateForBillServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.ProductPriceUpdateForBillService.ajax") { }

		/// <summary>
		/// The list result is delivered only through onSuccess.
		/// </summary>
		public void GetGenerateData(Carpa.Collections.IHashObject queryParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetGenerateData";
			string[] keys = new string[] { "queryParams" };
			object[] values = new object[] { queryParams };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the list from Invoke instead of passing it to a handler.
		/// </summary>
		public System.Collections.IList GetGenerateData(Carpa.Collections.IHashObject queryParams)
		{
			string methodName = "GetGenerateData";
			string[] keys = new string[] { "queryParams" };
			object[] values = new object[] { queryParams };
			return base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// Unlike GetGenerateData, this call sends a plain string rather than a hash object as its
		/// only value.
		/// </summary>
		public void GetCustomItemAndUnitInfo(string strPtypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "GetCustomItemAndUnitInfo";
			string[] keys = new string[] { "strPtypeid" };
			object[] values = new object[] { strPtypeid };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the list for the given id straight to the caller.
		/// </summary>
		public System.Collections.IList GetCustomItemAndUnitInfo(string strPtypeid)
		{
			string methodName = "GetCustomItemAndUnitInfo";
			string[] keys = new string[] { "strPtypeid" };
			object[] values = new object[] { strPtypeid };
			return base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values));
		}
    }
}
