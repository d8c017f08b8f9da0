using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
	/// <summary>
	/// BBS_ModifyArticleServiceProxy 主题暂存修改ajaxProxy
	/// </summary>
	public class BBS_ModifyArticleServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public BBS_ModifyArticleServiceProxy() :
			base("CarpaServer/CarpaServer.NewOA.BBS_ModifyArticleService.ajax")
		{
		}
	}
}
