/*
 * Client proxy for the BBS_ColExplainService ajax path with one callback-only call that nests the
 * caller's IHashObject under key data and reports a Boolean.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColExplainServiceProxy : PageServiceProxy
	{
		public BBS_ColExplainServiceProxy():
			base("CarpaServer/CarpaServer.NewOA.BBS_ColExplainService.ajax")
		{
		}
		
		/// <summary>
		///修改说明
		/// </summary>
		public void UpdateExplain (IHashObject data, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			this.Invoke<Boolean>("UpdateExplain", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
		}
	}
}
