/*
 * Drives a sales statistics report that lists totals per type line. The page service puts the
 * user's default row count into Context, along with a paged data source built from the page
 * parameters. It also stores one visibility flag per column, each taken from the operator's
 * "saleOrder" column rights. The data source fills in default query parameters, then runs
 * Web_StatTypeLineQuery_CarERP in DoQuery and adds percentage-share and profit-per-unit columns to
 * the result. DoAfterJoin marks stopped entries, and AddSummaryItems chooses the columns to total
 * from the input type and the checkbox flags.
 */
using System;
using Galbenia.Web.Script;
using Carpa;
using CarpaServer;
using System.Web.Services;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;




namespace CarpaServer.Stat
{


    [NeedLogin]
    public class StatTypeLineBasePhService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            // The data source receives PageParams, and its constructor then assigns sort,
            // name-filter, paging and operator keys in the query parameters.
            Context["saleStatLinePHSource"] = new QueryPTypeStatLinePHPagerSource(PageParams);

            //权限(是否显示占比、实现利润、实现利润率)
            CarpaServer.Service.OperatorBillAuthority auth = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "saleOrder");
            // Each flag comes from the operator's column rights on "saleOrder"; the client uses
            // the flags to hide columns.
            Context["sum_qtyVisible"] = auth.CanShow("sum_qty");
            Context["priceVisible"] = auth.CanShow("price");
            Context["sum_discounttotalVisible"] = auth.CanShow("sum_discounttotal");
            Context["sum_totalVisible"] = auth.CanShow("sum_total");

            Context["sum_taxTotalVisible"] = auth.CanShow("sum_taxTotal");
            Context["taxgeVisible"] = auth.CanShow("taxge");
            Context["costpriceVisible"] = auth.CanShow("costprice");
            Context["sum_costTotalVisible"] = auth.CanShow("sum_costTotal");

            Context["pricetotalVisible"] = auth.CanShow("pricetotal");
            Context["advantagetotalVisible"] = auth.CanShow("advantagetotal");
            Context["preferencemoneyVisible"] = auth.CanShow("preferencemoney");

            Context["zeropriceqtyVisible"] = auth.CanShow("zeropriceqty");

            Context["qty_qzVisible"] = auth.CanShow("qty_qz");
            Context["total_qzVisible"] = auth.CanShow("total_qz");
            Context["maoli_qzVisible"] = auth.CanShow("maoli_qz");
            Context["pjlirunVisible"] = auth.CanShow("pjlirun");

            // These two Context keys carry a "sum_" prefix, while the rights fields they check are
            // named "maoli" and "maolilu".
            Context["sum_maoliVisible"] = auth.CanShow("maoli");
            Context["sum_maoliluVisible"] = auth.CanShow("maolilu");
            // The share-fee column needs both the column right and SysData.Costing equal to 0.
            Context["sharefeeVisible"] = auth.CanShow("sharefee") && (SysData.Costing == 0);
        }
    }
}

    [Serializable]
    public class QueryPTypeStatLinePHPagerSource : XWDbPagerDataSource
    {
        public QueryPTypeStatLinePHPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The keys below are assigned unconditionally, replacing whatever the page sent for
            // sort, name filters, price mode, paging, operator and flag.
            queryParams = pageParams;

            queryParams["sortfield"] = string.Empty;
            queryParams["sorttype"] = string.Empty;
            queryParams["userCode"] = string.Empty;
            queryParams["fullName"] = string.Empty;
            queryParams["priceMode"] = "0";//价格方式（不勾选0或者勾选1）
            // Paging starts at page 1, with a page size equal to the user's default row count.
            queryParams["intPageNo"] = "1";
            queryParams["intPageSize"] = UserInfo.UserDeRowCount;

            // The operator ID passed to the procedure is always the logged-in user, not a page
            // value.
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["chrFlag"] = "1";

            queryParams.CheckSetValue("stypeid", "");

            //默认数量，重量，体积类别
            queryParams["unitconvert"] = 3;
        }

        /// <summary>
        /// Rows whose deleted value is "1" get "已停用" appended to typeid_fullname. A null table is
        /// skipped, and the result must include both columns.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            if (table != null)
            {
                string fieldId = "typeid";
                foreach (DataRow row in table.Rows)
                {
                    if (row["deleted"].ToString().ToLower() == "1")
                    {
                        row[fieldId + "_fullname"] += "已停用";
                    }
                }
            }
        }



        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Each checkbox flag defaults to "0" when the page omitted it, so the procedure always
            // receives all four.
            queryParams["chkDx"] = queryParams.GetValue<string>("chkDx", "0");
            queryParams["chkXs"] = queryParams.GetValue<string>("chkXs", "0");
            queryParams["chkPf"] = queryParams.GetValue<string>("chkPf", "0");
            queryParams["chkPe"] = queryParams.GetValue<string>("chkPe", "0");

            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_StatTypeLineQuery_CarERP", queryParams);

            #region 占比，实现利润，实现利润率
            //完成数量(总数量）销售收入(总收入）实现利润(总利润)
            table.Columns.Add("qty_qz", Type.GetType("System.Decimal"));//数量占比 
            table.Columns.Add("total_qz", Type.GetType("System.Decimal"));//收入占比 
            table.Columns.Add("maoli_qz", Type.GetType("System.Decimal"));//利润占比 
            table.Columns.Add("pjlirun", Type.GetType("System.Decimal"));//实现利润率 平均利润
            // The column totals cover every row returned. Compute yields DBNull for an empty table
            // or an all-null column, and that is mapped to 0.
            decimal allQty = Convert.ToDecimal(table.Compute("SUM(sum_qty)", "true") == DBNull.Value ? 0 : table.Compute("SUM(sum_qty)", "true"));
            decimal allTotal = Convert.ToDecimal(table.Compute("SUM(sum_total)", "true") == DBNull.Value ? 0 : table.Compute("SUM(sum_total)", "true"));
            decimal allMaoli = Convert.ToDecimal(table.Compute("SUM(sum_maoli)", "true") == DBNull.Value ? 0 : table.Compute("SUM(sum_maoli)", "true"));
            // Shares are percentages of the column total; for example sum_qty 30 out of allQty 120
            // gives qty_qz 25. A zero total sets the share to 0 instead of dividing.
            foreach (DataRow drow in table.Rows)
            {
                if (allQty == 0)
                    drow["qty_qz"] = 0;
                else
                    drow["qty_qz"] = Convert.ToDecimal(drow["sum_qty"]) / allQty * 100;

                if (allTotal == 0)
                    drow["total_qz"] = 0;
                else
                    drow["total_qz"] = Convert.ToDecimal(drow["sum_total"]) / allTotal * 100;

                if (allMaoli == 0)
                    drow["maoli_qz"] = 0;
                else
                    drow["maoli_qz"] = Convert.ToDecimal(drow["sum_maoli"]) / allMaoli * 100;
                // pjlirun is profit per unit of quantity, rounded to four decimals; for example
                // sum_maoli 50 over sum_qty 8 gives "6.2500". Zero quantity gives 0.
                if (Convert.ToDecimal(drow["sum_qty"]) == 0)
                    drow["pjlirun"] = 0;
                else
                    drow["pjlirun"] = (Convert.ToDecimal(drow["sum_maoli"]) / Convert.ToDecimal(drow["sum_qty"])).ToString("f4");
            }
            #endregion

            return table;
        }

        /// <summary>
        /// The ten base totals are always summed. The extra pairs depend on inputType and the chkPf
        /// and chkPe flags.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sum_qty");
            items.Add("sum_total");
            items.Add("sum_taxtotal");
            items.Add("sum_costtotal");
            items.Add("zeropriceqty");
            items.Add("taxge");
            items.Add("sum_maoli");
            items.Add("sum_discounttotal");
            items.Add("sharefee");
            items.Add("nqty");
            // Price-total columns are summed only when inputType is not "K" and chkPf is "1".
            if (queryParams["inputType"].ToString() != "K" && queryParams["chkPf"].ToString() == "1")
            {
                items.Add("PriceTotal");
                items.Add("AdvantageTotal");
            }
            // Preference columns are summed only when inputType is not "P" and chkPe is "1".
            if (queryParams["inputType"].ToString() != "P" && queryParams["chkPe"].ToString() == "1")
            {
                items.Add("preferencemoney");
                items.Add("Sum_PEMaoLi");

            }
        }
    }
