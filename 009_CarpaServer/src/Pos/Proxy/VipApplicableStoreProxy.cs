/*
 * Forwards GetApplicableStoreList with a single database string. Its service path has no "Service"
 * suffix, unlike the other proxies' paths. The IList result arrives only through onSuccess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Pos.Proxy
{
	public class VipApplicableStoreProxy : Carpa.Net.PageServiceProxy
	{
		public VipApplicableStoreProxy() : base("CarpaServer/CarpaServer.Pos.VipApplicableStore.ajax")
		{
		}
		
		public void GetApplicableStoreList(
		/* param */System.String database,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetApplicableStoreList",
				new Carpa.Collections.HashObject(new string[] { "database" }, database),
				onSuccess
			);
		}
	}
}
