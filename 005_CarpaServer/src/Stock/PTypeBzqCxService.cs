/*
 * Backs the shelf-life check page. Initialize puts a PTypeBzqCxDataSource in Context. That data
 * source fills sorting, default product and stock IDs, operator and branch into the page
 * parameters. It then runs Web_QueryPTypeBZQ with them and totals qty and total.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 保质期检查
    /// </summary>
    [NeedLogin]
    public class PTypeBzqCxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["PTypeBzqCxDataSource"] = new PTypeBzqCxDataSource(PageParams);
        }
    }

    /// <summary>
    /// 保质期检查数据提供
    /// </summary>
    [Serializable]
    public class PTypeBzqCxDataSource : XWDbPagerDataSource
    {
        public PTypeBzqCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Sorting is fixed to ascending product code, replacing any sort the page sent.
            queryParams["sortfield"] = "b.usercode";
            queryParams["sorttype"] = "asc";
            AppUtils.setDefaultValue(queryParams, "ptypeid", UserInfo.PublicManPty);
            AppUtils.setDefaultValue(queryParams, "ktypeid", UserInfo.PublicManKty);
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        /// <summary>
        /// 执行数据库查询
        /// </summary>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Runs through AppUtilsFunction with the whole dictionary rather than through the
            // dbHelper supplied by the pager.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeBZQ", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
        }
    }
}
