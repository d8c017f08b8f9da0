/*
 * Lists POS stock inventory detail. Initialize puts a paged data source into Context; that source
 * passes its parameters to the Gp_PosStockInventoryDetailInfo procedure and asks for totals of the
 * qty and sum columns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Pose
{
    [NeedLogin]
    public class PosStockInventoryDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new PosStockInventoryDetailDataSource(PageParams);
        }
    }

    [Serializable]
    public class PosStockInventoryDetailDataSource : XWDbPagerDataSource
    {
        public PosStockInventoryDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            queryParams.CheckSetValue("startdate", "");
            queryParams.CheckSetValue("enddate", "");
            queryParams.CheckSetValue("ktypeid", "");
            queryParams.CheckSetValue("etypeid", "");
            queryParams.CheckSetValue("pdnumber", "");
            queryParams.CheckSetValue("ptypeid", "");
            queryParams.CheckSetValue("posbilltype", "");
            // checkcode defaults to the number 0; it is the only default here that is not a
            // string.
            queryParams.CheckSetValue("checkcode", 0);
            // Always set to the current user, replacing any value from the page.
            queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Gp_PosStockInventoryDetailInfo", queryParams);
        }

        /// <summary>
        /// Names the result columns that get summary totals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("sum");
        }
    }
}
