/*
 * Sends one data map to the IniArApEditService's Save method and hands the boolean reply to the
 * callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Ini.Proxy
{
	public class IniArApEditServiceProxy : PageServiceProxy
	{
		public IniArApEditServiceProxy() : base("CarpaServer/CarpaServer.Ini.IniArApEditService.ajax"){}
		
		public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Save", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
	}
}
