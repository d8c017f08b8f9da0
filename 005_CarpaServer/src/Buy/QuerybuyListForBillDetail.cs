/*
 * Shows purchase-detail bills in a paged list. The page service puts the title, page parameters,
 * permission flags, the data source and a multi-unit mode flag into the context. The data source
 * passes each query to a helper, which runs a stored procedure. Unless red rows are requested, the
 * helper then drops rows whose RedOld is 'T'. Summaries total Qty, Total and unit2qty.
 */
namespace CarpaServer.Buy
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;

    public class QuerybuyListForBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "商品采购明细单据";
            base.Context["info"] = base.PageParams;
            base.Context["enablePrint"] = UserLimit.SPCGTJ_DY;
            base.Context["QuerybuyListForBillDetailDataSource"] = new QuerybuyListForBillDetailDataSource(base.PageParams);
            base.Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK ? "" : "****"; 
            base.Context["IsMutiUnitMode"] = this.IsMutiUnitMode();  
        }

        /// <summary>
        /// Reads the goodsInputStyle setting from SysData on its own connection, which is created
        /// and disposed here. Only a value of 1 counts as multi-unit mode; any other integer gives
        /// false.
        /// </summary>
        private bool IsMutiUnitMode()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strSql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                return dbHelper.ExecuteIntSQL(strSql) == 1;
            }
        }
    }

    [Serializable, DelayQuery]
    public class QuerybuyListForBillDetailDataSource : XWDbPagerDataSource
    {
        public QuerybuyListForBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QuerybuyListForBillDetailDataSourceHelper helper = new QuerybuyListForBillDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("Total");
            items.Add("unit2qty");
        }
    }

    public class QuerybuyListForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public QuerybuyListForBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        public DataTable DoQuery(IHashObject queryParams)
        {
            // ifshowred is cast directly to bool, so it must be present and boolean. A missing or
            // differently typed value throws before any parameter is added.
            bool Ifshowred = (bool)queryParams["ifshowred"];
            dbHelper.AddParameter("@szBeginData", queryParams["StartDate"]);
            dbHelper.AddParameter("@szEndData", queryParams["Enddate"]);
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@price", queryParams["pricetype"]);
            // The branch parameter is filled from the ctypeid key, not from a key named branchid.
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@OpId2", queryParams["Opid2"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            DataTable dt = dbHelper.ExecuteProcedure("FN_BuyGetDetail");
            // When ifshowred is false, the filtering happens in memory after the procedure has
            // returned its full result.
            if (!Ifshowred)
            {
                dt = this.FormatData(dt);
            }
            return dt;
        }

        private System.Data.DataTable FormatData(System.Data.DataTable table)
        {
            // Setting RowFilter on the default view and calling ToTable copies the matching rows
            // into a new table, which replaces the one passed in.
            DataView dataView = table.DefaultView;
            dataView.RowFilter = "RedOld <>'T' ";
            table = dataView.ToTable();
           
            return table;
        }
    }
}
