/*
 * Pages a repair operation query. The page service registers the data source. The source sets
 * OperatorID to the current user, calls CheckSetValue for stypeid, runs
 * Qp_Web_RepairOperationQuery and totals thirteen labour, parts, tax and payment columns in the
 * summary.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairOperationQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["RepairOperationSource"] = new RepairOperationDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class RepairOperationDataSource : XWDbPagerDataSource
    {
        public RepairOperationDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // This overwrites any OperatorID in the shared page parameters with the logged-in
            // user.
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams.CheckSetValue("stypeid" , "");
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_RepairOperationQuery", queryParams);
        }
        /// <summary>
        /// Each name must match a column of the procedure's result for its total to appear in the
        /// summary row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("manhourtotal");
            items.Add("manhourtaxmoney");
            items.Add("manhourtaxtotal");
            items.Add("ptypetotal");
            items.Add("ptypetaxmoney");
            items.Add("ptypetaxtotal");
            items.Add("epibolytotal");
            items.Add("othertotal");
            items.Add("ysje");
            items.Add("totalinmoney");
            items.Add("preferencemoney");
            items.Add("arrearsmoney");
            items.Add("completetotal");
        }
    }


}
