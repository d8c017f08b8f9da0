/*
 * Points a page service proxy at the AcVoucherGroupSelectorService ajax endpoint and offers
 * doFilter in two forms. Both forms send the filter object under the key "obj" and expect a list
 * back. One form delivers the list to a handler, and the other returns it.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class AcVoucherGroupSelectorServiceProxy : PageServiceProxy
    {
        public AcVoucherGroupSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.AcVoucherGroupSelectorService.ajax") { }



		/// <summary>
		/// The list result reaches the caller only through onSuccess.
		/// </summary>
		public void doFilter(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "doFilter";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form builds the same request but returns the list from Invoke instead of using a
		/// handler.
		/// </summary>
		public System.Collections.IList doFilter(Carpa.Collections.IHashObject obj)
		{
			string methodName = "doFilter";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			return base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values));
		}
    }
}
