/*
 * Sets up a login-protected paged report over the Web_QueryPtypeBuyBackLine procedure, with totals
 * for quantity and money columns. It passes the operator and fixed filter values, and exposes the
 * operator's buyReport quantity and amount visibility to the page. It also installs a processor
 * whose post-join hook does nothing.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using CarpaServer.Service;

namespace CarpaServer.Stat
{
	[NeedLogin]
    public class PtypeBuyBackLineService : XWDbQueryPageService
    {
		public override void Initialize()
		{
			base.Initialize();

			PagerDataSourceName = "PtypeBuyBackLineDataSource";
			ProcedureName = "Web_QueryPtypeBuyBackLine";
            SummaryFields = "nqty,qty,taxtotal,inqty,backqty,inmoney,backmoney";

            // Besides the user ID, the procedure always receives red=0 and unitType=3.
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["red"] = "0";
            QueryParams["unitType"] = "3";

            //控制金额显示
            OperatorBillAuthority billAuthority = new OperatorBillAuthority(UserInfo.UserID, "buyReport");
            Context["qtyVisible"] = billAuthority.CanShow("sum_qty");
            Context["totalVisible"] = billAuthority.CanShow("sum_total");

            PtypeBuyBackLineXWDbPagerDataProcessor processor = new PtypeBuyBackLineXWDbPagerDataProcessor();
            base.PagerDataProcessor = processor;
		}
    }

    [Serializable]
    public class PtypeBuyBackLineXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// This override is empty, so the joined table is left untouched.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            
        }

    }
}
