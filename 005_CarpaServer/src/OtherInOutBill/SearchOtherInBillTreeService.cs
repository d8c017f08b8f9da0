/*
 * Paged query page for other-inbound bills in tree form. It runs Qp_Web_QueryOtherInorOutBill for
 * the current operator with bill type "INTYPE" and goods type "00000", and sums qty and total. Its
 * pager processor does nothing after the join.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.OtherInOutBill
{
    /// <summary>
    /// 其他入库单查询(Tree)
    /// </summary>
    [NeedLoginAttribute]
    public class SearchOtherInBillTreeService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "SearchOtherInBillTreeDataSource";
            ProcedureName = "Qp_Web_QueryOtherInorOutBill";
            SummaryFields = "qty,total";
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["BillType"] = "INTYPE";
            QueryParams["PTypeId"] = "00000";
            PagerDataProcessor = new SearchOtherInBillTreeXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class SearchOtherInBillTreeXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// Left empty, so joined rows are passed on unchanged.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            
        }
    }
}
