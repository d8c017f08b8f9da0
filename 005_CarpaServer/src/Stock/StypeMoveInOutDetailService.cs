/*
 * Puts a StypeMoveInoutDataSource into the context. That data source runs Web_StypeMoveInOutDetail
 * with the page parameters plus the current operator id, and totals qty and total in the summary.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Stock
{
    #region 页面服务
    [NeedLogin]
    public class StypeMoveInOutDetailService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            base.Context["StypeMoveInoutDataSource"] = new StypeMoveInoutDataSource(this.PageParams);
        }
    }
    #endregion
    #region 数据源
    [Serializable]
    public class StypeMoveInoutDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// OperatorId is written into the page parameter object itself, replacing any value the
        /// page sent.
        /// </summary>
        public StypeMoveInoutDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_StypeMoveInOutDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {

            items.Add("qty");
            items.Add("total");
        }
    }
    #endregion
}
