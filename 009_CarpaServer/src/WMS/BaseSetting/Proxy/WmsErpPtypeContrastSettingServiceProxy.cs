/*
 * Client proxy for the WMS.BaseSetting WmsErpPtypeContrastSettingService ajax endpoint, with three
 * calls that take only a callback form; each sends its arguments under their parameter names.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WMS.BaseSetting.Proxy
{
	public class WmsErpPtypeContrastSettingServiceProxy : PageServiceProxy
	{
		public WmsErpPtypeContrastSettingServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSetting.WmsErpPtypeContrastSettingService.ajax") { }

		public void doDownInfo(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// This doDownInfo takes an IHashObject named par and returns an IList, unlike the
			// same-named call on the stock proxy, which takes an int named type.
			Invoke<System.Collections.IList>("doDownInfo",new Carpa.Collections.HashObject(new string[] { "par" },new object[] { par }),onSuccess,null);
		}

		public void doSaveSetting(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The whole list is sent as one named argument, and the callback gets a bool back.
			Invoke<bool>("doSaveSetting",new Carpa.Collections.HashObject(new string[] { "list" },new object[] { list }),onSuccess,null);
		}

		public void doQueryLocaltionPtypeInfo(int type, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("doQueryLocaltionPtypeInfo",new Carpa.Collections.HashObject(new string[] { "type" },new object[] { type }),onSuccess,null);
		}
	} // End of class WmsErpPtypeContrastSettingServiceProxy
} // End of namespace CarpaServer.WMS.BaseSetting.Proxy
