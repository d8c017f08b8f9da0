/*
 * Login-only analysis of repair items; Initialize publishes a RepairItemsAnsiListDataSource. That
 * source fixes two filter values and adds the user as operatorid, then passes everything to
 * Qp_QueryRepairItemsAnsiList. It totals amount, cost, profit and the two hour columns.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// RepairItemsAnsiListService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class RepairItemsAnsiListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairItemsAnsiListDataSource"] = new RepairItemsAnsiListDataSource(PageParams);
        }
    }

    [Serializable]
    public class RepairItemsAnsiListDataSource : XWDbPagerDataSource
    {
        public RepairItemsAnsiListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["operatorid"] = UserInfo.UserID;
            // cczt is always 9 and replaces any page value, while xzzd keeps the page's value and
            // falls back to "9" when absent.
            queryParams["cczt"] = 9;
            queryParams["xzzd"] = queryParams.GetValue<string>("xzzd", "9");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairItemsAnsiList", queryParams);
        }

        #region XWPagerDataSource Members

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("discounttotal");
            items.Add("CostTotal");
            items.Add("ml");
            items.Add("StandardManHour");
            items.Add("CheckHour");
        }
        #endregion
    }
}
