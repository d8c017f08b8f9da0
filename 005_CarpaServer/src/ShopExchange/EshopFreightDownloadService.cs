/*
 * A page service with no state of its own: Initialize only runs the base initialization and adds
 * nothing to the context.
 */
using Galbenia.Web.Ajax;
using System.Security.Principal;
using Galbenia.Web;
using Galbenia.Web.Script;


namespace CarpaServer.ShopExchange
{
	/// <summary>
	/// EshopFreightDownloadService 的摘要说明
	/// </summary>
	public class EshopFreightDownloadService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}
	}
}
