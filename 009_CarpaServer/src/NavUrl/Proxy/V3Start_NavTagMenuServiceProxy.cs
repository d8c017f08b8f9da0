/*
 * Client proxy for the NavUrl V3Start_NavTagMenuService ajax path, with one call that fetches a
 * list for a given nav tag.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.NavUrl.Proxy
{
	public class V3Start_NavTagMenuServiceProxy : Carpa.Net.PageServiceProxy
	{
		public V3Start_NavTagMenuServiceProxy() : base("CarpaServer/CarpaServer.NavUrl.V3Start_NavTagMenuService.ajax")
		{
		}

		/// <summary>
		/// navtag is sent as an int under the key "navtag"; the result arrives as an untyped IList
		/// through onSuccess.
		/// </summary>
		public void QueryPersonalWorkTable(int navtag, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("QueryPersonalWorkTable", new HashObject(new string[]{"navtag"}, new object[]{navtag}), onSuccess);
		}
	}
}
