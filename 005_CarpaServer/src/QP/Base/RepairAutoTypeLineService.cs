/*
 * Pages the result of QP_QueryRepairAutoTypeLine. The page service registers a data source that
 * passes the page parameters to that procedure, with operatorid set to the current user.
 */
using System;
using Galbenia.Web.Ajax;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;


namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class RepairAutoTypeLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["RepairAutoTypeLineDataSource"] = new RepairAutoTypeLineDataSource(this.PageParams);
        }

    }

    [Serializable]
    public class RepairAutoTypeLineDataSource : XWDbPagerDataSource
    {
        public RepairAutoTypeLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // This writes into the page parameters object itself, so any operatorid the client
            // sent is overwritten.
            this.queryParams["operatorid"] = UserInfo.UserID;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_QueryRepairAutoTypeLine", queryParams);
        }
    }
}
