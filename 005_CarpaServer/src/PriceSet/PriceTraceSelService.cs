/*
 * Fills the page's radio options, leaving out option 1 for IsJmOperator users; all other users get
 * options 1, 2 and 3.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.PriceSet
{
	/// <summary>
	/// PriceTraceSelService 的服务端脚本
	/// </summary>
	public class PriceTraceSelService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			if (AppUtils.UserInfo.IsJmOperator)
			{
				Context["radlist"] = "2=销售价格跟踪,3=配货价格跟踪";
			}
			else
			{
				Context["radlist"] = "1=采购价格跟踪,2=销售价格跟踪,3=配货价格跟踪";
			}
		}
	}
}
