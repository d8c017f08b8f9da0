/*
 * Client proxy for the WMS.BaseSetting WmsErpStockContrastSettingService ajax endpoint, with three
 * calls that take only a callback form. doDownInfo and doQueryLocaltionStockInfo both send an int
 * under the key "type" and return an IList, and doSaveSetting sends a list and returns a bool.
 */
using Carpa.Net;

namespace CarpaServer.WMS.BaseSetting.Proxy
{
	public class WmsErpStockContrastSettingServiceProxy : PageServiceProxy
	{
		public WmsErpStockContrastSettingServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSetting.WmsErpStockContrastSettingService.ajax") { }

		public void doDownInfo(int type, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// Only Carpa.Net is imported in this file, so HashObject is reached by its full
			// Carpa.Collections name.
			Invoke<System.Collections.IList>("doDownInfo",new Carpa.Collections.HashObject(new string[] { "type" },new object[] { type }),onSuccess,null);
		}

		public void doSaveSetting(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("doSaveSetting",new Carpa.Collections.HashObject(new string[] { "list" },new object[] { list }),onSuccess,null);
		}

		public void doQueryLocaltionStockInfo(int type, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("doQueryLocaltionStockInfo",new Carpa.Collections.HashObject(new string[] { "type" },new object[] { type }),onSuccess,null);
		}
	} // End of class WmsErpStockContrastSettingServiceProxy
} // End of namespace CarpaServer.WMS.BaseSetting.Proxy
