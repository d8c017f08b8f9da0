/*
 * Proxy for the VoucherQueryConditionService endpoint. GetFyearOrFperiod has a callback overload
 * and a returning overload. Each wraps the caller's HashObject inside another HashObject under the
 * single key par, so the caller's map travels nested rather than flattened.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.AC;

namespace CarpaServer.AC.Proxy
{
	public class VoucherQueryConditionServiceProxy : PageServiceProxy
	{
		public VoucherQueryConditionServiceProxy()
			: base("CarpaServer/CarpaServer.AC.VoucherQueryConditionService.ajax")
		{
		}

		public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[1]{"par"}, new object[1]{par}), onSuccess);
		}

		public IHashObject GetFyearOrFperiod(IHashObject par)
		{
			return Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[1]{"par"}, new object[1]{par}));
		}

	}
}
