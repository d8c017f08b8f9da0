/*
 * Configures a query page for the other in/out bill tree. Initialize names the pager source, the
 * Qp_Web_QueryOtherInOutBill procedure and the columns summed in the totals row, and it fixes the
 * operator and product-type parameters. The attached processor gives the after-join step an empty
 * body, so rows reach the page as the procedure returns them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.OtherInOutBill
{
    /// <summary>
    /// 查询其它出入库单据树
    /// </summary>
    [NeedLogin]
    public class SearchOtherInOutBillTreeService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.PagerDataSourceName = "SearchOtherInOutBillTreeDataSource";
            this.ProcedureName = "Qp_Web_QueryOtherInOutBill";
            this.SummaryFields = "outqty,outtotal,inqty,intotal,differentialqty,differentialtotal";

            this.QueryParams["OperatorId"] = UserInfo.UserID;
            this.QueryParams["PTypeId"] = "00000";

            this.PagerDataProcessor = new SearchOtherInOutBillTreeXWDbPagerDataProcessor();
        }
    }


    [Serializable]
    public class SearchOtherInOutBillTreeXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}
