/*
 * Points a page service proxy at the BBS_ArticleDetailService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ArticleDetailServiceProxy : PageServiceProxy
	{
		public BBS_ArticleDetailServiceProxy()  : base("CarpaServer/CarpaServer.NewOA.BBS_ArticleDetailService.ajax")
		{
		}

	}
}
