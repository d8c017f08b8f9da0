/*
 * Serves the expense-allocation report. The constructor stores the page parameters with the
 * current user as MagEType. Each DoQuery call sets stypeid to the user's StypeID if it is missing,
 * fixes szPeriod to "1", and runs Gp_qrAcount23 through the supplied DbHelper. The bytotal and
 * jetotal columns are summed.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace CarpaServer.Account
{
    /// <summary>
    /// 费用分摊报告单数据源
    /// </summary>
    [Serializable]
    public class ExpAllDataSource : XWDbPagerDataSource
    {
        public ExpAllDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["MagEType"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // These defaults are applied on every query call rather than once in the constructor.
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams["szPeriod"] = "1";//起初月份
            return dbHelper.ExecuteProcedure("Gp_qrAcount23", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("bytotal");
            items.Add("jetotal");
        }
    }
}
