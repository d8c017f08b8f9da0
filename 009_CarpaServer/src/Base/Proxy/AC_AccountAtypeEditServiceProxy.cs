/*
 * Proxy for the AC_AccountAtypeEditService endpoint with one callback-only call, SaveAccountAtype.
 * It sends the three strings etypeid, stypeid and typeid and passes the bool reply to onSuccess.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;

namespace CarpaServer.Base.Proxy
{
	public class AC_AccountAtypeEditServiceProxy : PageServiceProxy
	{
		public AC_AccountAtypeEditServiceProxy()
			: base("CarpaServer/CarpaServer.Base.AC_AccountAtypeEditService.ajax")
		{
		}

		public void SaveAccountAtype(string etypeid, string stypeid, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("SaveAccountAtype", new HashObject(new string[3]{"etypeid","stypeid","typeid"}, new object[3]{etypeid,stypeid,typeid}), onSuccess);
		}

	}
}
