/*
 * Serves a stock status list. Initialize sets a visibility flag for each column from the
 * operator's field rights, the double-unit settings and the showkcinfo and ktypeid page
 * parameters. It also creates a StockStatusListDataSource over the page parameters. At query time
 * that data source renames its parameters for Gp_qrStockAll_List and runs it through the report
 * switch when enabled, otherwise directly. GetResultTable then turns each row into display strings
 * and decimal sum columns. SingleStockSelectorService separately fills a warehouse list for a
 * selector page.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockStatusListService : PageService
    {
        /// <summary>
        /// True only when showkcinfo is 1 and ktypeid is empty; it gates the stwjs, wtwjs and
        /// sjyykc columns.
        /// </summary>
        bool ShowOther
        {
            get { return PageParams["showkcinfo"].ToString() == "1" && PageParams["ktypeid"].ToString() == ""; }
        }

        public override void Initialize()
        {
            base.Initialize();
            Context["IsVisibleDetail"] = Limit.LIMIT_GOODS_SEARCH_DETAIL_QUERY;
            // Makes sure a startdate key exists before the data source reads the parameters.
            if (!PageParams.ContainsKey("startdate")) PageParams["startdate"] = "";
            Context["StockStatusListDataSource"] = new StockStatusListDataSource(PageParams);
            // Requires showkcinfo 1 and the V3 or A8 edition; unlike ShowOther it ignores ktypeid.
            // It gates the jj, jc and sjczkc columns below.
            Context["showOtherJc"] = PageParams["showkcinfo"].ToString() == "1" && (AppUtils.productName == "V3" || AppUtils.productName == "A8") ? true : false;
            // With showptypeinfo 1 the list shows seven product fields; otherwise it shows only
            // code and name.
            Context["fields"] = PageParams["showptypeinfo"].ToString() == "1" ? "usercode,fullname,entrycode,standard,type,area,unit1" : "usercode,fullname";
            Context["seriralBtnVisible"] = Limit.LIMIT_SERIAL_DEAL && AppUtils.CheckCanSerial();

            OperatorBillAuthority operatorBillAuthority = new OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            //具体的数量字段
            Context["qtyVisible"] = operatorBillAuthority.CanShow("qty");
            // The unit-rate column needs its own right, the qty right and double units all at
            // once.
            Context["kunitrateVisible"] = (operatorBillAuthority.CanShow("kunitrate") && operatorBillAuthority.CanShow("qty") && UserConfig.DoubleUnit);
            Context["jjVisible"] = (operatorBillAuthority.CanShow("jj") && Convert.ToBoolean(Context["showOtherJc"]));
            Context["jcVisible"] = (operatorBillAuthority.CanShow("jc") && Convert.ToBoolean(Context["showOtherJc"]));
            Context["sjczkcVisible"] = (operatorBillAuthority.CanShow("sjczkc") && Convert.ToBoolean(Context["showOtherJc"]));
            Context["priceVisible"] = operatorBillAuthority.CanShow("price");
            Context["totalVisible"] = operatorBillAuthority.CanShow("total");
            Context["stwjsVisible"] = (operatorBillAuthority.CanShow("stwjs") && this.ShowOther);
            Context["wtwjsVisible"] = (operatorBillAuthority.CanShow("wtwjs") && this.ShowOther);
            Context["sjyykcVisible"] = (operatorBillAuthority.CanShow("sjyykc") && this.ShowOther);
            Context["ifDoubleUnit"] = UserConfig.DoubleUnit;
            Context["ifDoubleUnitAndQty"] = (UserConfig.DoubleUnit && operatorBillAuthority.CanShow("qty"));
            Context["ifDoubleUnitAndDwgx"] = (UserConfig.DoubleUnit && operatorBillAuthority.CanShow("dwgx") && UserConfig.IfUsePUnitRate);
        }
        [WebMethod]
        public string GetFullName(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", data["typeid"].ToString());
                DataRow dr = dbHelper.ExecuteFirstRowSQL("select * from ptype where typeid = @typeid");
                // Returns an empty string when no product has this typeid.
                if (dr == null) return "";
                else return dr["fullname"].ToString();
            }
        }

        [WebMethod]
        public void getLoadedData()
        {
            CarpaServer.Base.BaseCheck.bCheck();
        }


    }

    [Serializable()]
    public class StockStatusListDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The text filters and startdate are forced to empty strings, so the procedure gets blanks
        /// for them whatever the page sent. pricetype is set to 0 only when it is absent.
        /// </summary>
        public StockStatusListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            queryParams.CheckSetValue("pricetype", "0");

            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["entrycode"] = "";
            queryParams["standard"] = "";
            queryParams["type"] = "";
            queryParams["area"] = "";
            queryParams["startdate"] = "";
            queryParams["ktypename"] = pageParams["ktypename"].ToString();
            queryParams["OperatorID"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            //仓库限制了权限，那么查询时，一定要带上这个条件，否则不够清晰
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            // The procedure uses other names: startdate (blank here) becomes EndDataPoint, typeid
            // becomes Parid, ktypeid becomes szKtypeId and showkcinfo becomes IfLendBorrow.
            queryParams["EndDataPoint"] = queryParams["startdate"];
            queryParams["Parid"] = queryParams["typeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];
            queryParams["IfLendBorrow"] = queryParams["showkcinfo"];
            queryParams["szPeriod"] = "";

            // The switch path for K03001 is tried first. A false switch, any exception or a null
            // result falls back to a direct call with the same parameters, and both paths pass
            // through GetResultTable.
            bool b = false;
            //-------统计报表搬迁099，思路一样，Gp_qrStockAll_List去搜吧。
            DataTable dt = null;
            try
            {
                if (CarpaServer.Help.ReportSwitchHelper.Switch("K03001"))
                    dt = GetResultTable(CarpaServer.Help.ReportSwitchHelper.Exec("K03001", "Gp_qrStockAll_List", queryParams));
                else
                    b = true;

            }
            catch
            {
                b = true;
            }
            if (b || dt == null)
                return GetResultTable(AppUtilsFunction.ExecuteProcedure("Gp_qrStockAll_List", queryParams));
            else
                return dt;
        }
        /// <summary>
        /// Each sum column holds decimals for totalling but is shown under its formatted text
        /// column; for example, the total of sumjj appears under jj.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("nqty");
            items.Add("kqty");
            items.Add("sumjj").DisplayColumn = "jj";
            items.Add("sumjc").DisplayColumn = "jc";
            items.Add("sumsjczkc").DisplayColumn = "sjczkc";
            items.Add("sumwtwjs").DisplayColumn = "wtwjs";
            items.Add("sumstwjs").DisplayColumn = "stwjs";
            items.Add("sumsjyykc").DisplayColumn = "sjyykc";
            items.Add("total");

        }

        public DataTable GetResultTable(DataTable dt)
        {
            dt.Columns.Add("unitrate", typeof(string));
            dt.Columns.Add("kunitrate", typeof(string));
            bool DoubleUnit = UserConfig.DoubleUnit;
            //关联单位的和品名数量一样格式化,去掉末尾的0,为了处理0.2000的显示
            dt.Columns.Add("jj", typeof(string));
            dt.Columns.Add("jc", typeof(string));
            dt.Columns.Add("sjczkc", typeof(string));
            dt.Columns.Add("wtwjs", typeof(string));
            dt.Columns.Add("stwjs", typeof(string));
            dt.Columns.Add("sjyykc", typeof(string));


            #region 把这些字段添加为decimal类型,为了合计列表优化的时候,可以很方便的统计


            dt.Columns.Add("sumjj", typeof(decimal));
            dt.Columns.Add("sumjc", typeof(decimal));
            dt.Columns.Add("sumsjczkc", typeof(decimal));
            dt.Columns.Add("sumwtwjs", typeof(decimal));
            dt.Columns.Add("sumstwjs", typeof(decimal));
            dt.Columns.Add("sumsjyykc", typeof(decimal));
            #endregion

            decimal iSonnumDefaultZero = 0;

            foreach (DataRow row in dt.Rows)
            {
                // Without double units, rows with a nonzero sonnum lose their base unit name
                // before the rate text is built.
                if (!DoubleUnit && row["sonnum"].ToString() != "0")
                    row["bufullname"] = "";
                // Example: rate 12.0000 with unit names box and piece gives unitrate
                // "1box=12piece", since trailing zeros are trimmed; rate 0 gives an empty string.
                if (Convert.ToDouble(row["rate"]) == 0)
                    row["unitrate"] = "";
                else
                    row["unitrate"] = "1" + row["kufullname"] + "=" + AppUtils.FormatNumberZeroQty(row["rate"], 4) + row["bufullname"];

                // kunitrate is 0 when either rate or qty is 0; otherwise StockUtils.Translate
                // expresses qty in terms of the two unit names.
                if (Convert.ToDouble(row["rate"]) == 0 || Convert.ToDouble(row["qty"]) == 0)
                {
                    row["kunitrate"] = 0;
                }
                else
                {
                    row["kunitrate"] = StockUtils.Translate(Convert.ToDecimal(row["qty"]), Convert.ToDecimal(row["rate"]), row["bufullname"].ToString(), row["kufullname"].ToString());
                }
                ///sumjj、sumjc、sumsjczkc、sumwtwjs、sumstwjs、sumsjyykc
                row["sumjj"] = row["borrowqty"];
                // The raw decimals go into the sum columns so totals are numeric, while jj through
                // sjyykc get formatted text below.
                row["sumjc"] = row["lendqty"];
                row["sumsjczkc"] = row["sjczqty"];
                row["sumwtwjs"] = row["wnqty"];
                row["sumstwjs"] = row["snqty"];
                row["sumsjyykc"] = row["sjyyqty"];

                // Rows with a nonzero sonnum then have every unit text cleared, which overrides
                // the unitrate and kunitrate computed above.
                iSonnumDefaultZero = Convert.ToDecimal(row["sonnum"]);
                //多规格时,特殊处理
                if (iSonnumDefaultZero != 0)
                {
                    row["unitrate"] = "";
                    row["bufullname"] = "";
                    row["kufullname"] = "";
                    row["kunitrate"] = "";
                    row["asufullname"] = "";
                }

                // These columns are formatted with up to four decimals from the same source
                // columns copied into the sum columns.
                row["jj"] = AppUtils.FormatNumberZeroQty(row["borrowqty"], 4);
                row["jc"] = AppUtils.FormatNumberZeroQty(row["lendqty"], 4);
                row["sjczkc"] = AppUtils.FormatNumberZeroQty(row["sjczqty"], 4);
                row["wtwjs"] = AppUtils.FormatNumberZeroQty(row["wnqty"], 4);
                row["stwjs"] = AppUtils.FormatNumberZeroQty(row["snqty"], 4);
                row["sjyykc"] = AppUtils.FormatNumberZeroQty(row["sjyyqty"], 4);

            }

            return dt;
        }
    }

    [NeedLogin]
    public class SingleStockSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["strStockList"] = StockUtils.GetSingleStockList();
            // mutistock defaults to "0" when the parameter is absent.
            Context["mutistock"] = !PageParams.ContainsKey("mutistock") ? "0" : PageParams["mutistock"].ToString();
        }
    }


}
