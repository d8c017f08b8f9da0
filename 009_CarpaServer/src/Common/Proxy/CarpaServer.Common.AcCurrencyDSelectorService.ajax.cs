/*
 * Calls doFilter on the remote AcCurrencyDSelectorService with a filter object under the key
 * "obj". There are two overloads: one hands the resulting IList to a callback, the other returns
 * it directly.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	public class AcCurrencyDSelectorServiceProxy : PageServiceProxy
	{
		public AcCurrencyDSelectorServiceProxy()  : base("CarpaServer/CarpaServer.Common.AcCurrencyDSelectorService.ajax")
		{
		}

		public void doFilter(IHashObject obj, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			var method = "doFilter";
			base.Invoke<System.Collections.IList>(method, new HashObject(new []{"obj"}, new object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// Blocking overload. It sends the same method name and payload as the callback version,
		/// but returns the list from Invoke instead of passing it to a handler.
		/// </summary>
		public System.Collections.IList doFilter(IHashObject obj)
		{
			var method = "doFilter";
			return base.Invoke<System.Collections.IList>(method, new HashObject(new []{"obj"}, new object[]{obj}));
		}
	}
}
