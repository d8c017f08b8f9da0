/*
 * Serves the sales bill detail report behind a delayed-query data source. The data source hands
 * its query to the helper. The helper calls FN_SaleBillDetail with mode S_khxsfx, the filters from
 * the page, and fixed zeros for the receipt and draft flags. Unless ifshowred is true, rows whose
 * RedOld is 'T' are then removed. OutStock, Instock and Total are registered for totals.
 */
using System; 
using System.Data; 
using System.Web.Script.Serialization; 
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    // ///<summary>
    // ///按业务员/供应商统计销售明细- 数据源
    // ///</summary>
    [Serializable]
    [DelayQuery]
    public class UBtypeSaleAnalyseForBillDetailDataSource : XWDbPagerDataSource
    {
        public UBtypeSaleAnalyseForBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {  
            UBtypeSaleAnalyseForBillDetailDataSourceHelper h = new UBtypeSaleAnalyseForBillDetailDataSourceHelper(dbHelper);
            return h.DoQuery(queryParams); 
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            // These names must match the result columns of FN_SaleBillDetail for totals to be
            // produced.
            items.Add("OutStock");
            items.Add("Instock");
            items.Add("Total");
        }
    }

    ///<summary>
    ///报表查询帮助类
    ///</summary>
    public class UBtypeSaleAnalyseForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public UBtypeSaleAnalyseForBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The direct cast requires the parameter to hold a boolean; a missing or non-boolean
            // value throws before any query runs.
            bool ifshowred = (bool)queryParams["ifshowred"];
            dbHelper.AddParameter("@mode", "S_khxsfx");
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            // The operator id is always the logged-in user's id, sent as a string.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@dtypeId", queryParams["dtypeid"]);
            // A missing or empty opid is sent as "0".
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
            dbHelper.AddParameter("@ifxiaopiao", 0);
            dbHelper.AddParameter("@ifdraft", 0);
            DataTable dt = dbHelper.ExecuteProcedure("FN_SaleBillDetail");
            // The red-row filter runs on the result after the procedure returns, so the procedure
            // itself always returns every row.
            if (!ifshowred)
            {
                dt = FormatData(dt);
            }
            return dt;
        }

        /// <summary>
        /// Applies the filter through the table's DefaultView, then copies the visible rows into a
        /// new table that is returned in place of the original.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();
            return table;
        } 

    }
}
