using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class PtypeSortServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PtypeSortServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeSortService.ajax")
		{
		}

		/// <summary>
		/// sortlist is one string; no typed result is returned.
		/// </summary>
		public void UpdateSortID(string sortlist, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("UpdateSortID", new HashObject(new string[]{"sortlist"}, new object[]{sortlist}), onSuccess);
		}

		/// <summary>
		/// The sort page sends its grid's rows (each product with its new order) as the sortlist.
		/// </summary>
		public void UpdateSortID(System.Collections.IList sortlist, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("UpdateSortID", new HashObject(new string[]{"sortlist"}, new object[]{sortlist}), onSuccess);
		}
	}
}
