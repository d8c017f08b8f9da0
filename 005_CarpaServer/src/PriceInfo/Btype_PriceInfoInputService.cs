/*
 * Login-required quote entry page whose Initialize sets Context TypeName to "rmstype" when the
 * page parameter resel is "2" and to "rtstype" otherwise.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.PriceInfo
{
	/// <summary>
	/// 往来单位报价单录入
	/// </summary>
	[NeedLogin]
	public class Btype_PriceInfoInputService:PageService
    {
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			// 初始化服务器参数
			Context["TypeName"] = PageParams["resel"].ToString() == "2" ? "rmstype" : "rtstype";
		}
	}
}
