/*
 * Builds two report pages: a per-line sales status report and a retail daily sales summary. Each
 * one is a PageService, a paged data source and a query helper. Each Initialize copies request
 * parameters into an info hash with empty or date defaults, and publishes it through Context along
 * with permission flags and lists. It also creates the data source from PageParams. The data
 * sources are marked DelayQuery, and their DoQuery runs with a DbHelper. DoQuery hands queryParams
 * to a helper that binds the stored procedure parameters, runs the procedure and appends
 * percentage-share columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    #region 销售状况(直接传入条件为首次打开)
    public class UQuerySaleStatusForLineService : PageService
    {

        #region 方法

        public override void Initialize()
        {
            base.Initialize();

            #region InitInfo

            // A missing or null start date falls back to AppUtils.CheckMonthProcDate, and a
            // missing end date to AppUtils.GetCruDate. Every other field below defaults to an
            // empty string, except iPriceType, which defaults to "0".
            string startDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string endDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            info["etypeid"] = PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null ? PageParams["etypeid"].ToString() : "";
            info["efullname"] = PageParams.ContainsKey("efullname") && PageParams["efullname"] != null ? PageParams["efullname"].ToString() : "";
            info["dtypeid"] = PageParams.ContainsKey("dtypeid") && PageParams["dtypeid"] != null ? PageParams["dtypeid"].ToString() : "";
            info["dfullname"] = PageParams.ContainsKey("dfullname") && PageParams["dfullname"] != null ? PageParams["dfullname"].ToString() : "";
            info["oparenttypeid"] = PageParams.ContainsKey("oparenttypeid") && PageParams["oparenttypeid"] != null ? PageParams["oparenttypeid"].ToString() : "";
            info["oparentfullname"] = PageParams.ContainsKey("oparentfullname") && PageParams["oparentfullname"] != null ? PageParams["oparentfullname"].ToString() : "";
            info["ochildtypeid"] = PageParams.ContainsKey("ochildtypeid") && PageParams["ochildtypeid"] != null ? PageParams["ochildtypeid"].ToString() : "";
            info["ochildfullname"] = PageParams.ContainsKey("ochildfullname") && PageParams["ochildfullname"] != null ? PageParams["ochildfullname"].ToString() : "";
            info["iPriceType"] = PageParams.ContainsKey("iPriceType") && PageParams["iPriceType"] != null ? PageParams["iPriceType"].ToString() : "0";
            info["startdate"] = startDate;
            info["enddate"] = endDate;
            info["optypeid"] = PageParams.ContainsKey("optypeid") && PageParams["optypeid"] != null ? PageParams["optypeid"].ToString() : "";

            info["opid"] = PageParams.ContainsKey("opid") && PageParams["opid"] != null ? PageParams["opid"].ToString() : "";

            // This must run after info is filled, because the operation list is chosen by the
            // optypeid and ctypeid just read, and both are empty strings when absent.
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(info["optypeid"].ToString(), info["ctypeid"].ToString());
            Context["info"] = info;
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            #endregion

            // The data source receives PageParams itself, not info, so the defaults chosen above
            // do not reach the query. The helper applies its own handling of missing values.
            Context["UQuerySaleStatusForLineDataSource"] = new UQuerySaleStatusForLineDataSource(PageParams);
            // ShowRetail is an empty string when UserLimit.SJQX_LSJ is true, and the mask "****"
            // otherwise. printEnable is taken directly from UserLimit.
            Context["ShowRetail"] = (UserLimit.SJQX_LSJ) ? "" : "****";
            Context["printEnable"] = UserLimit.XSZKB_DY;
        }

        /// <summary>
        /// 得到授权客户
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            // Returns the same kind of list that Initialize puts in ddlOpSource, exposed as a
            // WebMethod so that client script can request it for another opType and branchId.
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }

        #endregion
    }

    /// <summary>
    /// UQuerySaleStatusForLine数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UQuerySaleStatusForLineDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Keeps a reference to the page parameters, so the helper's later write of a default
        /// ochildfullname lands in this same object. The connection string comes from the current
        /// user.
        /// </summary>
        public UQuerySaleStatusForLineDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        /// <summary>
        /// A new helper is built around the DbHelper supplied for each query, and it receives the
        /// stored page parameters.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQuerySaleStatusForLineDataSourceHelper helper = new UQuerySaleStatusForLineDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Adds the names of the quantity and money columns that are summarised for the grid built
        /// from FZQuerySaleList results.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("bargaintotal");
            items.Add("RetailTotal");
            items.Add("DeductTotal");
            items.Add("TaxTotal");
            items.Add("tax_total");
            items.Add("bargainTotal");
        }
    }

    public class UQuerySaleStatusForLineDataSourceHelper
    {
        DbHelper dbHelper;

        public UQuerySaleStatusForLineDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname becomes 全部 ("all"). The value is written
            // back into queryParams, so later queries on the same data source see it too.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("szEndData", queryParams["enddate"]);

            // Each of otypeid1 through otypeid8 must be present and non-null, because ToString is
            // called on it. An empty string is sent as -1, and any other value is passed
            // unchanged: otypeid3 = "" sends attrib3 = -1, while "17" sends "17".
            dbHelper.AddParameter("attrib1", (queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]));
            dbHelper.AddParameter("attrib2", (queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]));
            dbHelper.AddParameter("attrib3", (queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]));
            dbHelper.AddParameter("attrib4", (queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]));
            dbHelper.AddParameter("attrib5", (queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]));
            dbHelper.AddParameter("attrib6", (queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]));
            dbHelper.AddParameter("attrib7", (queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]));
            dbHelper.AddParameter("attrib8", (queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]));

            // Here the marker that becomes -1 is "0" rather than an empty string: otypeParentId2 =
            // "0" sends Assist2TypeID = -1, and "5" sends "5". An empty value is passed on as an
            // empty string.
            dbHelper.AddParameter("Assist1TypeID", (queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]));
            dbHelper.AddParameter("Assist2TypeID", (queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]));
            dbHelper.AddParameter("Assist3TypeID", (queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]));
            dbHelper.AddParameter("Assist4TypeID", (queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]));
            dbHelper.AddParameter("Assist5TypeID", (queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]));
            dbHelper.AddParameter("Assist6TypeID", (queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]));
            dbHelper.AddParameter("Assist7TypeID", (queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]));
            dbHelper.AddParameter("Assist8TypeID", (queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]));


            // The defaulted ochildfullname is sent as SaleTraitname, so this parameter never
            // receives null or an empty string.
            dbHelper.AddParameter("SaleTraitname", queryParams["ochildfullname"]);
            dbHelper.AddParameter("pricetype", queryParams["iPriceType"]);
            dbHelper.AddParameter("CustType", queryParams["oparenttypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szDtypeId", queryParams["dtypeid"]);
            dbHelper.AddParameter("@qtytype", queryParams["qtytype"]);
            // The branch filter comes from ctypeid. The operator is always the logged-in user's
            // ID, not a request value.
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            // A missing, null or empty opid sends "0".
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0": queryParams.GetValue<string>("opid", "0"));



            // The procedure's table is returned only after FormatData has added its share columns.
            DataTable dtMonthlyProfitSummary = dbHelper.ExecuteProcedure("FZQuerySaleList");
            return FormatData(dtMonthlyProfitSummary);
        }

        /// <summary>
        /// Adds two percentage columns in two passes. The first pass sums qty into bargain_total
        /// and tax_total into bargain_last_total over all rows. The second pass sets each row's
        /// xslbz to its share of the qty sum and xsebz to its share of the tax_total sum, times 100
        /// and rounded to two places. Example: qty 30 against a sum of 120 gives 30 / 120 * 100 =
        /// 25.00.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {

            decimal tax_total = 0;
            decimal bargain_last_total = 0;
            decimal bargain_total = 0;
            decimal bargainlast_total = 0;

            // The procedure's result must not already contain columns with these names, because
            // Columns.Add would then throw.
            table.Columns.Add("xslbz", typeof(decimal));
            table.Columns.Add("xsebz", typeof(decimal));

            // Every row needs non-null qty and tax_total values, because Convert.ToDecimal throws
            // on DBNull.Value. An empty table skips both loops and is returned with the two new
            // columns.
            foreach (DataRow row in table.Rows)
            {
                bargain_total += Convert.ToDecimal(row["qty"]);
                bargain_last_total += Convert.ToDecimal(row["tax_total"]);
            }
            foreach (DataRow row in table.Rows)
            {
                tax_total = Convert.ToDecimal(row["qty"]);
                bargainlast_total = Convert.ToDecimal(row["tax_total"]);
                // A zero sum would divide by zero, so the share is set to DBNull instead.
                if (bargain_total == 0)
                {
                    row["xslbz"] = DBNull.Value;
                }
                else
                {
                    // If qty values have mixed signs, a share need not lie between 0 and 100: qty
                    // 50 against a sum of 40 gives 125.00.
                    row["xslbz"] = NumberUtils.Round(((Convert.ToDecimal(row["qty"])) / bargain_total) * 100, 2); ;
                }

                if (bargain_last_total == 0)
                {
                    row["xsebz"] = DBNull.Value;
                }
                else
                {
                    row["xsebz"] = NumberUtils.Round(((Convert.ToDecimal(row["tax_total"])) / bargain_last_total) * 100, 2);
                }
            }
            return table;
        }

    }

    #endregion

    #region 零售日销售统计
    /// <summary>
    /// Follows the same pattern as the sales status page for the retail daily summary, with fewer
    /// filters and no lists.
    /// </summary>
    public class UQueryRetailDateSaleForTreeService : PageService
    {

        #region 方法

        public override void Initialize()
        {
            base.Initialize();
            #region InitInfo
            // The dates default as on the sales status page, and every id and name pair defaults
            // to an empty string.
            string startDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string endDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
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
            info["startdate"] = startDate;
            info["enddate"] = endDate;
            Context["info"] = info;
            #endregion
            // As on the sales status page, the data source gets PageParams rather than info.
            Context["UQueryRetailDateSaleForTreeDataSource"] = new UQueryRetailDateSaleForTreeDataSource(PageParams);
            // ReplaceText is an empty string when UserLimit.LSRXSTJ_CBCK is true and "****"
            // otherwise. enablePrint and ShowRetail are likewise derived from UserLimit.
            Context["ReplaceText"] = (UserLimit.LSRXSTJ_CBCK) ? "" : "****";
            Context["enablePrint"] = UserLimit.LSRXSTJ_DY;
            Context["ShowRetail"] = (UserLimit.SJQX_LSJ) ? "" : "****";
        }
        #endregion
    }

    /// <summary>
    /// UQueryRetailDateSaleForTree数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UQueryRetailDateSaleForTreeDataSource : XWDbPagerDataSource
    {
        public UQueryRetailDateSaleForTreeDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryRetailDateSaleForTreeDataSourceHelper helper = new UQueryRetailDateSaleForTreeDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Adds the names of the quantity, amount, discount, tax, cost and profit columns that are
        /// summarised for rows from FZQueryRetailDateSaleDetail.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("RetailTotal");
            items.Add("DiscountTotal");
            items.Add("DeductTotal");
            items.Add("TaxTotal");
            items.Add("Tax_Total");
            items.Add("CostTotal");
            items.Add("Profittotal");
        }
    }

    public class UQueryRetailDateSaleForTreeDataSourceHelper
    {
        DbHelper dbHelper;

        public UQueryRetailDateSaleForTreeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dtMonthlyProfitSummary = new DataTable();
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@type", "Z");
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            // The procedure's table is passed through FormatData before it is returned.
            dtMonthlyProfitSummary = dbHelper.ExecuteProcedure("FZQueryRetailDateSaleDetail");

            return FormatData(dtMonthlyProfitSummary);


        }

        /// <summary>
        /// Uses the same two-pass scheme as the sales status FormatData, over the Total and
        /// Profittotal columns. xsbz is the row's share of the summed total and mlbz its share of
        /// the summed Profittotal, both as percentages rounded to two places. Example: Profittotal
        /// 50 against a sum of 200 gives 25.00.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal total = 0;
            decimal Profittotal = 0;

            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));

            foreach (DataRow row in table.Rows)
            {
                // The sum reads "total" while the second pass reads "Total". DataRow lookup by
                // column name ignores case when no two columns differ only in case.
                total += Convert.ToDecimal(row["total"]);
                Profittotal += Convert.ToDecimal(row["Profittotal"]);
            }
            foreach (DataRow row in table.Rows)
            {
                // Zero sums give DBNull instead of a division. Profit sums can be negative, so
                // mlbz can be negative or exceed 100: a row of 50 against a sum of -25 gives
                // -200.00.
                if (total == 0)
                {
                    row["xsbz"] = DBNull.Value;
                }
                else
                {
                    row["xsbz"] = NumberUtils.Round(((Convert.ToDecimal(row["Total"])) / total) * 100, 2); ;
                }

                if (Profittotal == 0)
                {
                    row["mlbz"] = DBNull.Value;
                }
                else
                {
                    row["mlbz"] = NumberUtils.Round(((Convert.ToDecimal(row["Profittotal"])) / Profittotal) * 100, 2);
                }
            }
            return table;
        }

    }

    #endregion
}
