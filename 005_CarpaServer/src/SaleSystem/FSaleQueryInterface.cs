/*
 * Serves three sales report pages, each with its own service class, pager data source and query
 * helper. A service's Initialize fills the page Context with filter values, the data source and
 * permission-driven settings such as masking text and print enablement. When the pager queries,
 * the data source hands its stored page parameters to its helper. The helper binds them as
 * stored-procedure parameters with a fixed mode letter, runs the procedure and appends computed
 * margin and share columns. AddSummaryItems names the columns the pager totals, including the
 * computed mltotal column.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    //销售品牌编号统计表
    public class UQrySaleListBService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Builds the displayed period by joining the start and end dates with the 至 separator;
            // both keys are read directly, with no fallback to default dates as the other two
            // services use.
            Context["QueryDate"] = PageParams["startdate"].ToString() +"至"+ PageParams["enddate"].ToString();
            // The data source keeps the same PageParams object, so its query sees the filters
            // exactly as passed to the page.
            Context["UQrySaleListBDataSource"] = new UQrySaleListBDataSource(PageParams);
            // Without the XSPHB_CBCK flag the page receives "****" as replacement text; with it,
            // an empty string.
            Context["ReplaceText"] = UserLimit.XSPHB_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.XSPHB_DY;

            AppUtils.GetDigits(Context);
           
        }
    }
    /// <summary>
    /// Serializable data source for the brand report: it keeps the page parameters and defers all
    /// database work to UQrySaleListBDataSourceHelper.
    /// </summary>
    [Serializable]
    public class UQrySaleListBDataSource : XWDbPagerDataSource
    {
        public UQrySaleListBDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// Called by the pager base with its DbHelper; a new helper is built per call and adds its
        /// parameters to that DbHelper.
        /// </summary>
        protected override DataTable  DoQuery(DbHelper dbHelper)
        {
            UQrySaleListBDataSourceHelper helper = new UQrySaleListBDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// mltotal is not a procedure column; it exists only after FormatData adds it, so totalling
        /// it depends on DoQuery having run FormatData.
        /// </summary>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("Tax_Total");
            items.Add("CostTotal");
            items.Add("mltotal");
        }
    }
    /// <summary>
    /// Binds report filters to the FN_FZDJTJGetAllVchLbk procedure and post-processes its rows,
    /// using the DbHelper supplied by the data source.
    /// </summary>
    public class UQrySaleListBDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQrySaleListBDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
           
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // This report sends mode "B"; parameters the page does not expose are sent as empty
            // strings or 0.
            dbHelper.AddParameter("@cMode", "B");
            dbHelper.AddParameter("@szAtypeId", string.Empty);
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            // @szBtypeId takes the "parid" page parameter, not "btypeid".
            dbHelper.AddParameter("@szBtypeId", queryParams["parid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId",queryParams["ktypeid"]);
            // @szBranchId is filled from the "ctypeid" page parameter.
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szInputno", string.Empty);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@szKtypeIdOut", string.Empty);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", string.Empty);
            dbHelper.AddParameter("@szCategory", 0);
            dbHelper.AddParameter("@szSeason", 0);
            // Unlike the other keys, vchtype is read with GetValue, so a missing value becomes an
            // empty string.
            dbHelper.AddParameter("@vchtype", queryParams.GetValue<string>("vchtype", ""));
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable data = new DataTable();
            data = dbHelper.ExecuteProcedure("FN_FZDJTJGetAllVchLbk");
            return FormatData(data);
        }
        /// <summary>
        /// Adds mltotal, xsbz and mlbz in two passes: the first sums total and CostTotal over all
        /// rows, and the second needs those sums for each row's share. Example: rows (total 300,
        /// cost 200) and (100, 50) give sums 400 and 250; row one gets mltotal 100, xsbz
        /// 300/400*100 = 75 and mlbz 100/150*100 = 66.67, and row two gets 50, 25 and 33.33. The
        /// result must not already contain these columns, since Columns.Add rejects a duplicate
        /// name, and a DBNull total or CostTotal makes Convert.ToDecimal throw.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal ls_mltotal = 0;
            decimal total = 0;
            decimal total2 = 0;
            table.Columns.Add("mltotal", typeof(decimal));
            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                total = total + Convert.ToDecimal(row["total"]);
                total2 = total2 + Convert.ToDecimal(row["CostTotal"]);
            }
            foreach (DataRow row in table.Rows)
            {
                ls_mltotal = Convert.ToDecimal(row["total"]) - Convert.ToDecimal(row["CostTotal"]);
                row["mltotal"] = ls_mltotal;
                // An empty result or a zero total sum leaves xsbz null instead of dividing by
                // zero.
                if (total == 0)
                    row["xsbz"] = DBNull.Value;
                else
                    row["xsbz"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(row["total"]) / total * 100, 2);
                // mlbz divides by the overall margin, so it is null when summed sales equal summed
                // cost; a row with negative margin gets a negative percentage.
                if (total - total2 == 0)
                    row["mlbz"] = DBNull.Value;
                else
                    row["mlbz"] = Galbenia.Common.NumberUtils.Round(ls_mltotal / (total - total2) * 100, 2);
            }
            return table;
        }
    }

    //销售条形码统计表
    public class UQryBPEKSaleOrderPDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Missing or null dates fall back to AppUtils.CheckMonthProcDate() and
            // AppUtils.GetCruDate(), and every other filter falls back to an empty string. These
            // values go only into Context["info"]; the data source receives the raw PageParams.
            string StartDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string EndDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            info["etypeid"] = PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null ? PageParams["etypeid"].ToString() : "";
            info["efullname"] = PageParams.ContainsKey("efullname") && PageParams["efullname"] != null ? PageParams["efullname"].ToString() : "";
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            info["startdate"] = StartDate;
            info["enddate"] = EndDate;
            Context["info"] = info;
            Context["ReplaceText"] = UserLimit.XSPHB_CBCK ? "" : "****"; //成本，价格价格换*
            Context["enablePrint"] = UserLimit.XSPHB_DY; //打印控制
            // ShowRetail holds "****" unless the user has the SJQX_LSJ flag.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            Context["UQryBPEKSaleOrderPDetailDataSource"] = new UQryBPEKSaleOrderPDetailDataSource(PageParams);
            AppUtils.GetDigits(Context);
        }
    }
    /// <summary>
    /// Barcode report data source built on DressDbPagerDataSource, which its constructor configures
    /// with column names and subtotal fields.
    /// </summary>
    [Serializable]
    [DelayQueryAttribute]
    public class UQryBPEKSaleOrderPDetailDataSource : DressDbPagerDataSource
    {
        public UQryBPEKSaleOrderPDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Tells the base class which result columns hold the ptypeid, pctypeid and pstypeid
            // values.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            // The subtotal list and AddSummaryItems hold the same nine columns, RetailTotal
            // included.
            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("BeginDiscountTotal");
            NeedSubtotalFields.Add("Total");
            NeedSubtotalFields.Add("SaleDiscountTotal");
            NeedSubtotalFields.Add("TaxTotal");
            NeedSubtotalFields.Add("CostTotal");
            NeedSubtotalFields.Add("Tax_Total");
            NeedSubtotalFields.Add("mltotal");
            NeedSubtotalFields.Add("RetailTotal");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryBPEKSaleOrderPDetailDataSourceHelper helper = new UQryBPEKSaleOrderPDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("CostTotal");//成本
            items.Add("Tax_Total");
            items.Add("mltotal");
            items.Add("RetailTotal");
        }
    }
    public class UQryBPEKSaleOrderPDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQryBPEKSaleOrderPDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Mode "P" goes to FN_FZPHBGetPBEKDetail; only PtypeId is null-guarded to an empty
            // string, and the other filters pass through as stored.
            dbHelper.AddParameter("@cMode", "P");
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"] == null ? "" : queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable data = new DataTable();
            data = dbHelper.ExecuteProcedure("FN_FZPHBGetPBEKDetail");
            return FormatData(data);
        }
        /// <summary>
        /// Same two-pass calculation as the brand report's FormatData, except for the zero-margin
        /// case below.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal ls_mltotal = 0;
            decimal total = 0;
            decimal total2 = 0;
            table.Columns.Add("mltotal", typeof(decimal));
            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                total = total + Convert.ToDecimal(row["total"]);
                total2 = total2 + Convert.ToDecimal(row["CostTotal"]);
            }
            foreach (DataRow row in table.Rows)
            {
                ls_mltotal = Convert.ToDecimal(row["total"]) - Convert.ToDecimal(row["CostTotal"]);
                row["mltotal"] = ls_mltotal;
                if (total == 0)
                    row["xsbz"] = DBNull.Value;
                else
                    row["xsbz"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(row["total"]) / total * 100, 2);
                // Here a zero overall margin stores 0 in mlbz rather than null.
                if (total - total2 == 0)
                    row["mlbz"] =  0;
                else
                    row["mlbz"] = Galbenia.Common.NumberUtils.Round(ls_mltotal / (total - total2) * 100, 2);
            }
            return table;
        }
    }


    //销售仓库中类统计表
    public class UQryBPEKSaleOrderKService : PageService
    {
        /// <summary>
        /// Defaults the period and branch only for Context["info"]; the data source is built from
        /// PageParams.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // A user with IsJmOperator gets their own BranchID and its branch full name; other
            // users get the fixed id "00001" labelled 内部机构.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["info"] = info;
            // Uses the CKXSPXB_ permission flags, not the XSPHB_ flags of the other two pages.
            Context["ReplaceText"] = UserLimit.CKXSPXB_CBCK ? "" : "****"; //成本，价格价格换*
            Context["enablePrint"] = UserLimit.CKXSPXB_DY; //打印控制
            Context["UQryBPEKSaleOrderKDataSource"] = new UQryBPEKSaleOrderKDataSource(PageParams);
            AppUtils.GetDigits(Context);
        }
    }
    [Serializable]
    [DelayQueryAttribute]
    public class UQryBPEKSaleOrderKDataSource : XWDbPagerDataSource
    {
        public UQryBPEKSaleOrderKDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams refers to the page's own parameter object, so the blanking below also
            // changes PageParams. The ptypeid, btypeid, etypeid, ktypeid, startdate and enddate
            // keys become empty strings, while ctypeid keeps its passed value.
            queryParams = pageParams;
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["etypeid"] = "";
            queryParams["ktypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryBPEKSaleOrderKDataSourceHelper helper = new UQryBPEKSaleOrderKDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        /// <summary>
        /// Matches the brand report's summary list plus ZQTotal.
        /// </summary>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("CostTotal");
            items.Add("ZQTotal");
            items.Add("Tax_Total");
            items.Add("mltotal");
        }
    }
    public class UQryBPEKSaleOrderKDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQryBPEKSaleOrderKDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Mode "K" goes to FN_FZPHBGetPBEK; here only KtypeId is null-guarded to an empty
            // string.
            dbHelper.AddParameter("@cMode", "K");
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"] == null ? "" : queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable data = new DataTable();
            data = dbHelper.ExecuteProcedure("FN_FZPHBGetPBEK");
            return FormatData(data);
        }
        /// <summary>
        /// Same calculation as the brand report: a zero total sum or zero overall margin leaves
        /// xsbz or mlbz null.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal ls_mltotal = 0;
            decimal total = 0;
            decimal total2 = 0;
            table.Columns.Add("mltotal", typeof(decimal));
            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                total = total + Convert.ToDecimal(row["total"]);
                total2 = total2 + Convert.ToDecimal(row["CostTotal"]);
            }
            foreach (DataRow row in table.Rows)
            {
                ls_mltotal = Convert.ToDecimal(row["total"]) - Convert.ToDecimal(row["CostTotal"]);
                row["mltotal"] = ls_mltotal;
                if (total == 0)
                    row["xsbz"] = DBNull.Value;
                else
                    row["xsbz"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(row["total"]) / total * 100, 2);
                if (total - total2 == 0)
                    row["mlbz"] = DBNull.Value;
                else
                    row["mlbz"] = Galbenia.Common.NumberUtils.Round(ls_mltotal / (total - total2) * 100, 2);
            }
            return table;
        }
    }
}
