/*
 * Wraps the LanvaToCx_DetailService endpoint with one callback call that sends a hash object and
 * gets a hash object back.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class LanvaToCx_DetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public LanvaToCx_DetailServiceProxy() : base("CarpaServer/CarpaServer.Account.LanvaToCx_DetailService.ajax") {}

		/// <summary>
		/// The payload goes under the key "data". The server matches that string, not the C#
		/// parameter name.
		/// </summary>
		public void GetPreLanvaToTotal(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetPreLanvaToTotal",new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
		}

	}
} 
