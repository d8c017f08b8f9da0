/*
 * Serves a member-sales report. Initialize passes the serial-number setting and the start and end
 * dates to the page and attaches a paging data source. The data source adds the operator ID to the
 * page parameters and runs the sales procedure. When rows come back, it rewrites each serial field
 * into a comma-separated list before returning a copy of the table. The pager sums quantity and
 * cost total.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipSaleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["isSerial"] = AppUtils.CheckCanSerial();
            Context["startdate"] = this.PageParams["startdate"].ToString();
            Context["enddate"] = this.PageParams["enddate"].ToString();
            Context["VipSaleDs"] = new VipSaleSum(this.PageParams);
        }
    }

    [Serializable]
    public class VipSaleSum : XWDbPagerDataSource
    {
        public VipSaleSum(IHashObject pageParams):base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dtReturn = AppUtilsFunction.ExecuteProcedure("Web_VipSale", queryParams);
            // An empty result is returned as it is, which skips the copy.
            if (dtReturn.Rows.Count == 0)
            {
                return dtReturn;
            }
            return GetResultTable(dtReturn);
        } 

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("costtotal");  
        }

        private DataTable GetResultTable(DataTable dt)
        {
            // Clone copies only the schema, so each source row's values are added back one by one.
            DataTable dtReturnNew = dt.Clone();
            dtReturnNew.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow tempDataRow = dt.Rows[i];

                if (!string.IsNullOrEmpty(tempDataRow["serial"].ToString())
                    && tempDataRow["serial"].ToString().Contains("я"))
                {
                    // Example: a serial value of 'яAяBя' becomes ',A,B,' after the replace and
                    // 'A,B' after both trims.
                    tempDataRow["serial"] = tempDataRow["serial"].ToString().Replace('я', ',').TrimEnd(',').TrimStart(',');
                }
                dtReturnNew.Rows.Add(tempDataRow.ItemArray);
            }
            return dtReturnNew;
        }
    }
}
