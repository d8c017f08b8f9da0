/*
 * Forwards Save with a list and an integer id. The key array names "list" and "id" in the same
 * order as the values, and the boolean result arrives through onSuccess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class OM_PtypeClassManageServiceProxy : Carpa.Net.PageServiceProxy
	{
		public OM_PtypeClassManageServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_PtypeClassManageService.ajax")
		{
		}
		
		public void Save(
		/* param */System.Collections.IList list,
		/* param */System.Int32 id,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess
		)
		{
			this.Invoke<System.Boolean>(
				"Save",
				new Carpa.Collections.HashObject(new string[] { "list", "id" }, list, id),
				onSuccess
			);
		}
	}
}
