/*
 * Query page for cash and bank balances. It is configured entirely in Initialize: pager data
 * source name, the Web_QueryCashBankBaseLine procedure, a sum over total, the operator id, and a
 * row processor.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class CashBankBaseLineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A present but empty sfullname shows the fixed branch label. A non-empty value is
            // shown as given, and an absent key falls back to the user's own SFullName.
            Context["sfullname"] = PageParams.ContainsKey("sfullname") ? string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname") : UserInfo.SFullName;
            PagerDataSourceName = "CashBankBaseLineDataSource";
            ProcedureName = "Web_QueryCashBankBaseLine";
            SummaryFields = "total";
            QueryParams["OperatorId"] = UserInfo.UserID;
            PagerDataProcessor = new CashBankBaseLineXWDbPagerDataProcessor();
        }

     
    }

    # region 后处理数据集
    [Serializable]
    public class CashBankBaseLineXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// The empty override leaves the joined table unchanged.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
    # endregion
}
