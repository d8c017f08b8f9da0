/*
 * Backs two stock detail ledger pages, each built from a PageService, a pager data source and a
 * query helper. Each Initialize copies page parameters into an info object and falls back to the
 * month-processing date, the current date or fixed branch defaults. It then registers a data
 * source built on PageParams. FzGetBefQty calls FZGetCurrentTotal with the start date as its end
 * date. The helpers read CurrQty and CurrTotal from the query parameters as the starting point for
 * running quantity and total columns over the rows from FZMXZBGetAllList.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    public class GoodsStockForBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each parameter takes the page value via ToString when the key exists and is
            // non-null, otherwise a default; dates fall back to AppUtils.CheckMonthProcDate and
            // AppUtils.GetCruDate.
            string startdate = base.PageParams.ContainsKey("startdate") && base.PageParams["startdate"] != null ? base.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = base.PageParams.ContainsKey("enddate") && base.PageParams["enddate"] != null ? base.PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["ptypeid"] = base.PageParams.ContainsKey("ptypeid") && base.PageParams["ptypeid"] != null ? base.PageParams["ptypeid"].ToString() : "";
            info["ctypeid"] = base.PageParams.ContainsKey("ctypeid") && base.PageParams["ctypeid"] != null ? base.PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = base.PageParams.ContainsKey("cfullname") && base.PageParams["cfullname"] != null ? base.PageParams["cfullname"].ToString() : "";
            info["etypeid"] = base.PageParams.ContainsKey("etypeid") && base.PageParams["etypeid"] != null ? base.PageParams["etypeid"].ToString() : "";
            info["ktypeid"] = base.PageParams.ContainsKey("ktypeid") && base.PageParams["ktypeid"] != null ? base.PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = base.PageParams.ContainsKey("kfullname") && base.PageParams["kfullname"] != null ? base.PageParams["kfullname"].ToString() : "";
            // ContainStop keeps the raw object rather than a string and defaults to integer 0.
            info["ContainStop"] = base.PageParams.ContainsKey("ContainStop") && base.PageParams["ContainStop"] != null ? base.PageParams["ContainStop"] : 0;
            // cMode is read without a presence check, and the next lines call ToString on it, so a
            // null cMode throws NullReferenceException.
            info["cMode"] = base.PageParams["cMode"];
            info["startdate"] = startdate;
            info["enddate"] = enddate;
			
            base.Context["info"] = info;
            // Mode P picks the first title and sets isvisible true; any other cMode gets the
            // second title and false.
            base.Context["title"] = base.PageParams["cMode"].ToString() == "P" ? "库存状况表明细账" : "库存状况表明细单据";
            base.Context["isvisible"] = base.PageParams["cMode"].ToString() == "P" ? true : false;
            base.Context["GoodsStockForBillDetailDataSource"] = new GoodsStockForBillDetailDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.KCZKB_DY;
            base.Context["ReplaceText"] = UserLimit.KCZKB_CBCK ? "" : "****";
            bool isjmbranch = AppUtils.UserInfo.IsJmOperator;
            // The branch selector is enabled only for users who are not JM operators.
            base.Context["BranchIsEnabled"] = !isjmbranch;
            base.Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }

        private bool IsMutiUnitMode()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string querySql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                // A missing or null SubValue gives a null int?, which compares unequal to 1, so
                // multi-unit mode is on only when the setting is exactly 1.
                int? goodsInputStyle = dbHelper.ExecuteIntSQL(querySql);
                return goodsInputStyle == 1;
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject FzGetBefQty(IHashObject ToGetBefQty)
        {
            double dQty = 0;
            double dTotal = 0;
            IHashObject outobject = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@szSelect", "ptype");
                dbHelper.AddParameter("@szAtypeid", "");
                dbHelper.AddParameter("@szPtypeid", ToGetBefQty["ptypeid"]);
                dbHelper.AddParameter("@szBtypeid", "");
                dbHelper.AddParameter("@szEtypeid", ToGetBefQty["etypeid"]);
                dbHelper.AddParameter("@szKtypeid", ToGetBefQty["ktypeid"]);
                // The page's startdate is bound as the procedure's @Enddate, so the figure
                // requested ends where the listed period begins.
                dbHelper.AddParameter("@Enddate", ToGetBefQty["startdate"]);
                // dQty and dTotal only seed the two output parameters with 0; the values the
                // procedure writes come back through outobject, not through these locals.
                dbHelper.AddOutputParameter("@dQty", dQty);
                dbHelper.AddOutputParameter("@dTotal", dTotal);
                dbHelper.AddParameter("@BranchId", ToGetBefQty["ctypeid"]);
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@IsStop", ToGetBefQty["ContainStop"]);
                // outobject is reassigned by the out argument, so the HashObject created above is
                // replaced by whatever the call hands back.
                int ires = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out outobject);
            }
            return outobject;
        }
    }

    [Serializable, DelayQuery]
    public class GoodsStockForBillDetailDataSource : XWDbPagerDataSource
    {
        public GoodsStockForBillDetailDataSource(IHashObject pageParams): base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            GoodsStockForBillDetailDataSourceHelper helper = new GoodsStockForBillDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // rkunit2qty and ckunit2qty are added by GetResultDataTable, not returned by the
            // procedure.
            items.Add("QtyIn");
            items.Add("QtyOut");
            items.Add("rkunit2qty");
            items.Add("ckunit2qty");
        }
    }

    public class GoodsStockForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        /// <summary>
        /// These string fields record the bound branch, stock, product, dates and operator ID as
        /// DoQuery runs.
        /// </summary>
        private string szbranchid = "";
        private string szktypeid = "";
        private string szptypeid = "";
        private string begdate = "";
        private string enddate = "";
        private string opeartorid = "";
        private string qtystr = "";
        private string totalstr = "";
        public GoodsStockForBillDetailDataSourceHelper(DbHelper dbHelper) { this.dbHelper = dbHelper; }

        public DataTable DoQuery(IHashObject queryParams)
        {
            qtystr = queryParams["CurrQty"].ToString();
            totalstr = queryParams["CurrTotal"].ToString();
            // ifshowred must hold a boxed bool or the cast throws; when it is false, rows whose
            // redold is 'T' are dropped before the running totals are built.
            bool showistop = (bool)queryParams["ifshowred"];
            dbHelper.AddParameter("cMode", queryParams["cMode"]);
            dbHelper.AddParameter("szAtypeId", "0000100001");
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);
            szptypeid = queryParams["ptypeid"].ToString();

            // Either cMode branch sends ctypeid as szBtypeId and keeps it in szbranchid.
            if (queryParams["cMode"].ToString() == "P")
            {
                dbHelper.AddParameter("szBtypeId", queryParams["ctypeid"].ToString());
                szbranchid = queryParams["ctypeid"].ToString().ToString();
            }
            else
            {
                dbHelper.AddParameter("szBtypeId", queryParams["ctypeid"].ToString());
                szbranchid = queryParams["ctypeid"].ToString().ToString();
            }

            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"]);
            szktypeid = queryParams["ktypeid"].ToString();
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            begdate = queryParams["startdate"].ToString();
            dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            enddate = queryParams["enddate"].ToString();
            // These fixed values (ifjs 0, blank ifstop, SaleTraitname and deptid, and the blank
            // period above) are sent on every query regardless of page input.
            dbHelper.AddParameter("ifjs", "0");
            dbHelper.AddParameter("ifstop", "");
            dbHelper.AddParameter("SaleTraitname", "");
            dbHelper.AddParameter("deptid", "");
            dbHelper.AddParameter("Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("IsStop", queryParams["ContainStop"]);
            opeartorid = AppUtils.UserInfo.UserID;
            DataTable dt = dbHelper.ExecuteProcedure("FZMXZBGetAllList");
            // Filtering runs before GetResultDataTable, so removed rows contribute nothing to the
            // running Qty or total.
            if (!showistop)
            {
                dt = FormatData(dt);
            }
            dt = GetResultDataTable(dt);
            return dt;
        }

        private DataTable FormatData(DataTable table)
        {
            // RowFilter is set on the table's DefaultView, and ToTable copies only the matching
            // rows into a new table, which replaces the one passed in.
            DataView dv = table.DefaultView;
            dv.RowFilter = " redold <>'T' ";
            table = dv.ToTable();
            return table;
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            // Opening values go string to double to decimal; CurrQty "10" starts dQty at 10.
            decimal dQty = Convert.ToDecimal(Convert.ToDouble(qtystr));
            decimal dtotal = Convert.ToDecimal(Convert.ToDouble(totalstr));

            // Adds the second-unit columns as decimal before the loop fills them row by row.
            dt.Columns.Add("rkunit2qty", typeof(decimal));
            dt.Columns.Add("ckunit2qty", typeof(decimal));
            dt.Columns.Add("unit2qty", typeof(decimal));    
            // Rows are handled in table order, so each Qty is the balance after that row: from
            // opening 10, a row with QtyIn 5 and QtyOut 3 gets Qty 12, and with unitrate 4 it gets
            // rkunit2qty 1.25, ckunit2qty 0.75 and unit2qty 3.
            foreach (System.Data.DataRow row in dt.Rows)
            {
                dQty += Convert.ToDecimal(row["QtyIn"].ToString());
                // QtyOut is subtracted from the running quantity, so a negative outflow adds to it.
                dQty -= Convert.ToDecimal(row["QtyOut"].ToString());
                row["Qty"] = dQty.ToString();
                // Each second-unit figure divides by the row's unitrate, so a unitrate of 0 throws
                // DivideByZeroException.
                row["rkunit2qty"] = Convert.ToDecimal(row["QtyIn"].ToString()) / Convert.ToDecimal(row["unitrate"].ToString());
                row["ckunit2qty"] = Convert.ToDecimal(row["QtyOut"].ToString()) / Convert.ToDecimal(row["unitrate"].ToString());
                row["unit2qty"] = dQty / Convert.ToDecimal(row["unitrate"]);

                // The row's own total is overwritten with the cumulative amount: opening CurrTotal
                // 100 and a row total of 20 leave "120" in that row.
                dtotal += Convert.ToDecimal(row["total"].ToString());
                row["total"] = dtotal.ToString();
            }
            return dt;
        }
    }

    /// <summary>
    /// 全能进销存变动表
    /// </summary>
    public class AllPowerChangeStatForBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "全能进销存变动表--明细账本";
            string startdate = base.PageParams.ContainsKey("StartDate") && base.PageParams["StartDate"] != null ? base.PageParams["StartDate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = base.PageParams.ContainsKey("Enddate") && base.PageParams["Enddate"] != null ? base.PageParams["Enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["ptypeid"] = base.PageParams.ContainsKey("ptypeid") && base.PageParams["ptypeid"] != null ? base.PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = base.PageParams.ContainsKey("pfullname") && base.PageParams["pfullname"] != null ? base.PageParams["pfullname"].ToString() : "";
            // The branch defaults to "00001," with a trailing comma here, while FzGetBefQty below
            // substitutes "00001" without one for an empty ctypeid.
            info["ctypeid"] = base.PageParams.ContainsKey("ctypeid") && base.PageParams["ctypeid"] != null ? base.PageParams["ctypeid"].ToString() : "00001,";
            info["cfullname"] = base.PageParams.ContainsKey("cfullname") && base.PageParams["cfullname"] != null ? base.PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = base.PageParams.ContainsKey("ktypeid") && base.PageParams["ktypeid"] != null ? base.PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = base.PageParams.ContainsKey("kfullname") && base.PageParams["kfullname"] != null ? base.PageParams["kfullname"].ToString() : "";
            info["startdate"] = startdate;
            info["enddate"] = enddate;

            base.Context["info"] = info;
            base.Context["AllPowerChangeStatForBillDetailDataSource"] = new AllPowerChangeStatForBillDetailDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.QNJXCBDB_DY;
            base.Context["ReplaceText"] = UserLimit.QNJXCBDB_CBCK ? "" : "****";
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject FzGetBefQty(IHashObject ToGetBefQty)
        {
            double dQty = 0;
            double dTotal = 0;
            IHashObject outobject = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@szSelect", "ptype");
                dbHelper.AddParameter("@szAtypeid", "");
                dbHelper.AddParameter("@szPtypeid", ToGetBefQty["ptypeid"]);
                dbHelper.AddParameter("@szBtypeid", "");
                // Unlike the stock ledger's FzGetBefQty, etypeid is sent blank and no @IsStop
                // parameter is added.
                dbHelper.AddParameter("@szEtypeid", "");
                dbHelper.AddParameter("@szKtypeid", ToGetBefQty["ktypeid"]);
                dbHelper.AddParameter("@Enddate", ToGetBefQty["startdate"]);
                dbHelper.AddOutputParameter("@dQty", dQty);
                dbHelper.AddOutputParameter("@dTotal", dTotal);
                // An empty ctypeid is replaced by 00001; any other value passes through unchanged.
                dbHelper.AddParameter("@BranchId", ((ToGetBefQty["ctypeid"].ToString())=="" ? "00001" : ToGetBefQty["ctypeid"]));
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);

                int ires = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out outobject);
            }
            return outobject;
        }
    }

    [Serializable, DelayQuery]
    public class AllPowerChangeStatForBillDetailDataSource : XWDbPagerDataSource
    {
        public AllPowerChangeStatForBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            AllPowerChangeStatForBillDetailDataSourceHelper helper = new AllPowerChangeStatForBillDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only QtyIn and QtyOut are summarised, since this helper adds no second-unit columns.
            items.Add("QtyIn");
            items.Add("QtyOut");
        }
    }


    public class AllPowerChangeStatForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        private string qtystr = "";
        private string totalstr = "";
        public AllPowerChangeStatForBillDetailDataSourceHelper(DbHelper dbHelper) { this.dbHelper = dbHelper; }

        public DataTable DoQuery(IHashObject queryParams)
        {
            qtystr = queryParams["CurrQty"].ToString();
            totalstr = queryParams["CurrTotal"].ToString();
            bool showistop = (bool)queryParams["ifshowred"];
            // cMode is fixed to P for this ledger, and szAtypeId and szEtypeId are sent blank.
            dbHelper.AddParameter("cMode", "P");
            dbHelper.AddParameter("szAtypeId", "");
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);
            // An empty ctypeid becomes "00001," for szBtypeId, while Branchid below receives the
            // raw ctypeid.
            dbHelper.AddParameter("szBtypeId", queryParams["ctypeid"].ToString() == "" ? "00001," : queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("szEtypeId", "");
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("ifjs", "0");
            dbHelper.AddParameter("ifstop", "");
            dbHelper.AddParameter("SaleTraitname", "");
            dbHelper.AddParameter("deptid", "");
            dbHelper.AddParameter("Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            // No IsStop parameter is sent here, so the page's ContainStop value does not reach the
            // procedure.
            DataTable dt = dbHelper.ExecuteProcedure("FZMXZBGetAllList");
            if (!showistop)
            {
                dt = FormatData(dt);
            }
            dt = GetResultDataTable(dt);
            return dt;
        }
        private DataTable FormatData(DataTable table)
        {
            DataView dv = table.DefaultView;
            // Keeps only rows whose RedOld is not 'T', copied into a new table as in the stock
            // ledger helper.
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();
            return table;
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            // Same running balance as the stock ledger helper without second units: opening
            // CurrQty 10 with QtyIn 5 and QtyOut 3 gives Qty 12, and each row's total becomes the
            // cumulative amount.
            decimal dQty = Convert.ToDecimal(Convert.ToDouble(qtystr));
            decimal dtotal = Convert.ToDecimal(Convert.ToDouble(totalstr));
            foreach (System.Data.DataRow row in dt.Rows)
            {
                dQty += Convert.ToDecimal(row["QtyIn"].ToString());
                dQty -= Convert.ToDecimal(row["QtyOut"].ToString());
                row["Qty"] = dQty.ToString();

                dtotal += Convert.ToDecimal(row["total"].ToString());
                row["total"] = dtotal.ToString();
            }
            return dt;
        }
    }

}
