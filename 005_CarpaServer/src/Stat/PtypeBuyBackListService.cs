/*
 * Configures the base query page service with the data source name, the Web_QueryPtypeBuyBackList
 * procedure and the fields to sum. It limits the query to the current operator with red set to 0,
 * and tells the page whether quantity and total may be shown, based on the operator's buyOrder
 * authority.
 */
using System;
using System.Web;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class PtypeBuyBackListService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.PagerDataSourceName = "PtypeBuyBackListDataSource";
            this.ProcedureName = "Web_QueryPtypeBuyBackList";
            this.SummaryFields = "qty,taxtotal,inqty,backqty,inmoney,backmoney,nqty";

            this.QueryParams["OperatorId"] = UserInfo.UserID;
            this.QueryParams["red"] = "0";
            OperatorBillAuthority trpb = new OperatorBillAuthority(UserInfo.UserID, "buyOrder");
            base.Context["qtyVisible"] = trpb.CanShow("sum_qty");
            base.Context["totalVisible"] = trpb.CanShow("sum_total");

            this.PagerDataProcessor = new PtypeBuyBackListXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class PtypeBuyBackListXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// The join step adds nothing here, so the table stays as the procedure returned it.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}
