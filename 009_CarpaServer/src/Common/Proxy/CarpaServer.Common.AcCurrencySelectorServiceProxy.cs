/*
 * Points a page service proxy at the AcCurrencySelectorService ajax endpoint and offers doFilter
 * in two forms. Both forms wrap the filter object under the key "obj" and call the base Invoke
 * expecting a list. One form hands the list to a handler, and the other returns it to the caller.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class AcCurrencySelectorServiceProxy : PageServiceProxy
    {
        public AcCurrencySelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.AcCurrencySelectorService.ajax") { }



		/// <summary>
		/// The list result is passed to onSuccess instead of being returned.
		/// </summary>
		public void doFilter(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "doFilter";
			string[] keys = new string[] { "obj" };
			object[] values = new object[] { obj };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This overload takes no handler and returns the list from Invoke directly, so the caller
		/// receives the result at the call site.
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
