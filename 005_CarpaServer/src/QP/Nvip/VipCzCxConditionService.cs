/*
 * Prepares the condition page for VIP queries. An isaddvalues of "1" selects the recharge query
 * title, and any other value, or the default "0" when it is absent, selects the business detail
 * title. The flag is echoed to the page, and both dates start at AppUtils.GetCruDate. showQp is
 * true only when AppUtils.productName is QP.
 */
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.QP.Nvip
{
    /// <summary>
    /// VipCzCxConditionService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class VipCzCxConditionService : PageService
    {
        /// <summary>
        /// 初始化查询条件
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string str = PageParams.GetValue<string>("isaddvalues", "0");
            if (str == "1")
            {
                Context["title"] = "会员充值查询";
            }
            else
            {
                Context["title"] = "会员业务明细查询";
            }
            Context["isaddvalues"] = str;
            Context["startdate"] = Context["enddate"] = AppUtils.GetCruDate();
            Context["showQp"] = AppUtils.productName == "QP";
        }

    }
}
