/*
 * Proxy for SaleOrderNotCompleteDetailService with two calls. IsOrderCanEdit is offered with a
 * callback or as a direct int return, and OrderToBill is callback-only and replies with a String.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.Sale.Proxy
{
	using Carpa.Net;


	public class SaleOrderNotCompleteDetailServiceProxy : PageServiceProxy
	{
		public SaleOrderNotCompleteDetailServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleOrderNotCompleteDetailService.ajax")
		{
		}

		public void IsOrderCanEdit(String billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The bill number id travels under the key "billnumberid", and the answer is typed as
			// an int rather than a bool.
			Invoke<int>("IsOrderCanEdit", new HashObject(new String[]{"billnumberid"}, new Object[]{billnumberid}), onSuccess, null);
		}

		public int IsOrderCanEdit(String billnumberid)
		{
			return Invoke<int>("IsOrderCanEdit", new HashObject(new String[]{"billnumberid"}, new Object[]{billnumberid}));
		}

		public void OrderToBill(IHashObject data, WebServiceSucceedEventHandler<String> onSuccess)
		{
			// Sends the whole data hash as one value under "data". No overload returns the String
			// directly.
			Invoke<String>("OrderToBill", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
	}
}
