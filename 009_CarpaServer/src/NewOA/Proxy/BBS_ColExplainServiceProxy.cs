/*
 * Page service proxy for the NewOA BBS_ColExplainService endpoint with a single call,
 * UpdateExplain. It sends its IHashObject under the key "data" and gets a Boolean back through
 * onSuccess.
 */
namespace CarpaServer.NewOA.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class BBS_ColExplainServiceProxy : PageServiceProxy
	{
 public BBS_ColExplainServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColExplainService.ajax")
 {
 }
		public void UpdateExplain(IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<System.Boolean>("UpdateExplain",p, onSuccess);
		}
	}
}
