/*
 * Serves a login-only page whose context gets one paged data source under the key
 * FillLoadModelBill. The source keeps the page parameter hash itself, not a copy, adds the current
 * user id to it as OperatorID, and on each query runs the procedure Web_LoadProduceModel with
 * those parameters through AppUtilsFunction rather than the dbHelper argument.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Vch 
{
    [NeedLogin]
    public class ProduceModelSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["FillLoadModelBill"] = new FillLoadModelBillDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class FillLoadModelBillDataSource : XWDbPagerDataSource
    {
        public FillLoadModelBillDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper) 
        {
            return AppUtilsFunction.ExecuteProcedure("Web_LoadProduceModel", queryParams);
        }
    }
}
