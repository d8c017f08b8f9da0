/*
 * Proxy for the AcCurrencySelectorService endpoint offering doFilter in two forms that send the
 * same obj argument under the key "obj". One form passes the IList result to a success handler,
 * and the other returns it to the caller.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class AcCurrencySelectorServiceProxy : PageServiceProxy
	{
		public AcCurrencySelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.AcCurrencySelectorService.ajax")
		{
		}
		public void doFilter(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("doFilter", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		public IList doFilter(IHashObject obj)
		{
			return base.Invoke<IList>("doFilter", new HashObject(new string[]{"obj"}, new object[]{obj}));
		}
	}
}
