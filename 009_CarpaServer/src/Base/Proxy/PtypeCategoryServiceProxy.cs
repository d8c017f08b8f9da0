/*
 * Forwards doDel with one IHashObject under the key "data" through the non-generic Invoke.
 * onSuccess therefore receives no typed result, and the method returns nothing.
 */
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class PtypeCategoryServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PtypeCategoryServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeCategoryService.ajax")
		{
		}
		
		public void doDel(
		/* param */Carpa.Collections.IHashObject data,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler onSuccess
		)
		{
			this.Invoke(
				"doDel",
				new Carpa.Collections.HashObject(new string[] { "data" }, data),
				onSuccess
			);
		}
	}
}
