/*
 * Serves a login-protected report page. The service puts a pager data source and the formatted
 * start and end dates into the page context. The data source runs Web_WxSxDetailQuery with the
 * sort fixed to billdate ascending, then appends a running balance column, qty3. Because the
 * balance is built row by row, its values depend on the order in which the procedure returns the
 * rows.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data;
using Galbenia.Web.Common;
using Galbenia.XiWa.Script;



namespace CarpaServer.Repair
{
	[NeedLogin]
    public class WxSxDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The data source is built before SetContext, and both read the same PageParams.
            // Because queryParams holds that same object, the constructor's OperatorID and sort
            // keys are written into PageParams too.
            Context["WxSxDetailDataSource"] = new WxSxDetailDataSource(PageParams);
            SetContext(PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
       
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            Context["billTypes"] = AppUtils.GetBillTypeList();
        }
    }
    [Serializable]
    public class WxSxDetailDataSource : XWDbPagerDataSource
    {
        public WxSxDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["sortfield"] = "billdate";
            queryParams["sorttype"] = "asc";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_WxSxDetailQuery", queryParams);
            // Rows with billtype 169 add their qty and every other row subtracts it, and each row
            // keeps the total so far. For example, a 169 row with qty 5 followed by another row
            // with qty 2 gives qty3 values of 5, then 3.
            decimal qty = 0;
            dt.Columns.Add("qty3", typeof(decimal));
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["billtype"].ToString() == "169")
                {
                    qty = qty + Convert.ToDecimal(dr["qty"]);
                }
                else
                {
                    qty = qty - Convert.ToDecimal(dr["qty"]);
                }
                dr["qty3"] = qty;
            }
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only qty1 and qty2 get footer totals; qty3 is not summed.
            items.Add("qty1");
            items.Add("qty2");
        }
    }
}
