/*
 * Forwards two calls to the InternalBtypeQryDetailService endpoint fixed in the constructor. Each
 * call comes in two forms: one passes onSuccess to Invoke and returns nothing, the other returns
 * Invoke's result directly. Both forms send the same method-name string and argument table, so a
 * change to one must be copied to the other.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{	
	/// <summary>
	/// Service Fascade of InternalBtypeQryDetailService.
	/// </summary>
	public class InternalBtypeQryDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of InternalBtypeQryDetailService.
		/// </summary>
		public InternalBtypeQryDetailServiceProxy():base("CarpaServer/CarpaServer.Account.InternalBtypeQryDetailService.ajax"){}

		/// <summary>
		/// Invoke InternalBtypeQryDetailService.GetBeforeTotal(queryParams).
		/// </summary>
		public void GetBeforeTotal(IHashObject queryParams, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			// queryParams is sent whole as the single entry keyed "queryParams"; its own fields
			// are not spread into the outer table.
			Invoke<decimal>("GetBeforeTotal", new HashObject(//IHashObject
				new string[]{"queryParams"},
				new object[]{queryParams}
				) , onSuccess);
		}

		public decimal GetBeforeTotal(IHashObject queryParams)
		{
			return Invoke<decimal>("GetBeforeTotal", new HashObject(//IHashObject
				new string[]{"queryParams"},
				new object[]{queryParams}
				) );
		}

		/// <summary>
		/// Invoke InternalBtypeQryDetailService.GetTotalDigits().
		/// </summary>
		public void GetTotalDigits(WebServiceSucceedEventHandler<int> onSuccess)
		{
			// No arguments are needed, yet an empty HashObject is still passed rather than null.
			Invoke<int>("GetTotalDigits", new HashObject(//IHashObject
				) , onSuccess);
		}

		public int GetTotalDigits()
		{
			return Invoke<int>("GetTotalDigits", new HashObject(//IHashObject
				) );
		}
	}
}
