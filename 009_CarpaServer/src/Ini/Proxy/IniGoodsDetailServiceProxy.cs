using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Ini.Proxy
{	
	/// <summary>
	/// Service Fascade of IniGoodsDetailService.
	/// </summary>
	public class IniGoodsDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of IniGoodsDetailService.
		/// </summary>
		public IniGoodsDetailServiceProxy():base("CarpaServer/CarpaServer.Ini.IniGoodsDetailService.ajax"){}

		/// <summary>
		/// Invoke IniGoodsDetailService.FzGetPath(mode, typeid).
		/// </summary>
		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// Both arguments are sent as strings, and the result comes back through the callback
			// as a string.
			Invoke<string>("FzGetPath", new HashObject(//IHashObject
				new string[]{"mode","typeid"},
				new object[]{mode,typeid}
				) , onSuccess);
		}

	}
}
