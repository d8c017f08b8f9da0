/*
 * Initialize passes the page parameters to the page as the VipCardPayDS source and adds the digit
 * settings from AppUtils.GetDigits.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch.Retail
{
	/// <summary>
	/// 会员充值（服务器代码）
	/// </summary>
	public class StoreMoneyCard_ListMoneyService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            base.Context["VipCardPayDS"] = base.PageParams;

            AppUtils.GetDigits(base.Context);
        }
	}
}
