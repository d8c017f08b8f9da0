/*
 * Lists and deletes PM option entries through the PMOptionListService, handing each reply to a
 * callback.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class PMOptionListServiceProxy : PageServiceProxy
	{
		public PMOptionListServiceProxy() : base("CarpaServer/CarpaServer.Base.PMOptionListService.ajax"){}
		
		/// <summary>
		/// The reply is an untyped IList, and the type of its elements is not fixed here.
		/// </summary>
		public void PMOptionListSelect(string usercode, string pmname, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("PMOptionListSelect", new HashObject(new string[]{"usercode", "pmname"}, new object[]{usercode, pmname}), onSuccess, null);
		}
		
		/// <summary>
		/// pmID is boxed as an int in the argument map, and the reply is also an int.
		/// </summary>
		public void PMOptionDelete(int pmID, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("PMOptionDelete", new HashObject(new string[]{"pmID"}, new object[]{pmID}), onSuccess, null);
		}
	}
}
