/*
 * Builds a purchase or sales statistics detail report and a pager source for it. Initialize picks
 * the column authority by input type: buyOrder for "G" or "J", saleOrder for anything else. It
 * sets one visibility flag per column and places a QueryPTypeStatGatherDetailPagerSource in
 * Context. The source maps page parameters onto the Web_StatTypeGatherDetailQuery stored procedure
 * and selects the mode with chrFlag: "1" fetches one page, "2" fetches everything for reporting,
 * "3" fetches the totals. Rows come back mixed: detail rows, group header rows, subtotal rows and
 * one trailer row holding the total count. FormatData reshapes them for display, and
 * AddCellMergeItems later merges cells on the header and subtotal rows.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatTypeGatherDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["saleStatGatherDetailSource"] = new QueryPTypeStatGatherDetailPagerSource(PageParams);
            // A missing inputType becomes "", which falls to the saleOrder branch.
            string inputType = PageParams.GetValue<string>("inputType", "");
            
            // On the purchase side, cost, gross profit and share fee columns are hidden outright
            // instead of being checked against authority.
            if (inputType == "G" || inputType == "J")
            {
                CarpaServer.Service.OperatorBillAuthority bp = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "buyOrder");
                Context["sum_qtyVisible"] = bp.CanShow("sum_qty");
                Context["priceVisible"] = bp.CanShow("price");
                Context["sum_totalVisible"] = bp.CanShow("sum_total");
                Context["sum_taxtotalVisible"] = bp.CanShow("sum_taxtotal");
                Context["taxgeVisible"] = bp.CanShow("taxge");
                Context["pricetotalVisible"] = bp.CanShow("pricetotal");
                Context["advantagetotalVisible"] = bp.CanShow("advantagetotal");
                Context["sharefeeVisible"] = false;

                Context["costpriceVisible"] = false;
                Context["sum_costTotalVisible"] = false;
                Context["sum_maoliVisible"] = false;
                Context["sum_maoliluVisible"] = false;
            }
            else
            {
                CarpaServer.Service.OperatorBillAuthority bp = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "saleOrder");
                Context["sum_qtyVisible"] = bp.CanShow("sum_qty");
                Context["priceVisible"] = bp.CanShow("price");
                Context["sum_totalVisible"] = bp.CanShow("sum_total");
                Context["sum_taxtotalVisible"] = bp.CanShow("sum_taxTotal");
                Context["taxgeVisible"] = bp.CanShow("taxge");
                Context["costpriceVisible"] = bp.CanShow("costprice");
                Context["sum_costTotalVisible"] = bp.CanShow("sum_costTotal");
                Context["sum_maoliVisible"] = bp.CanShow("maoli");
                Context["sum_maoliluVisible"] = bp.CanShow("maolilu");
                Context["pricetotalVisible"] = bp.CanShow("pricetotal");
                Context["advantagetotalVisible"] = bp.CanShow("advantagetotal");
                // Share fee shows only when the authority allows it and SysData.Costing is 0.
                Context["sharefeeVisible"] = bp.CanShow("sharefee") && SysData.Costing == 0;//现在直接保存成本价，等开关开了后，才可以权限控制
            
            }
        }
    }
}
[Serializable]
public class QueryPTypeStatGatherDetailPagerSource : XWSpPagerDataSource, IPagerDataCellMerge
{
    /// <summary>
    /// Marked NonSerialized, so after the source is deserialized this is null until DoQuery runs
    /// again; AddCellMergeItems reads it.
    /// </summary>
    [NonSerialized]
    private DataTable table;
    /// <summary>
    /// Total row count for paging, taken from the procedure's trailer row. DoSum hands it back, so
    /// it stays 0 until a non-reporting query has run.
    /// </summary>
    private int recordCount;
    /// <summary>
    /// Fills the stored procedure's parameters by copying values from the page keys into new keys
    /// on the same hash object.
    /// </summary>
    public QueryPTypeStatGatherDetailPagerSource(IHashObject pageParams)
        : base(CarpaServer.UserInfo.ConnectionString)
    {
        queryParams = pageParams;
        queryParams["chrInputType"] = queryParams["inputType"];
        queryParams["chvStartDate"] = queryParams["startDate"];
        queryParams["chvEndDate"] = queryParams["endDate"];
        queryParams["chvPTypeId"] = queryParams["ptypeid"];
        queryParams["chvBTypeId"] = queryParams["btypeid"];
        queryParams["chvETypeId"] = queryParams["etypeid"];
        queryParams["chvKTypeId"] = queryParams["ktypeid"];
        queryParams["chvATypeId"] = queryParams["atypeid"];
        queryParams["chvOperatorID"] = CarpaServer.UserInfo.UserID;
        queryParams["chvComment"] = queryParams.GetValue<string>("comment", "");
        queryParams["chvZY"] = queryParams.GetValue<string>("zy", "");
        queryParams["chvPF"] = queryParams["chkPf"];
        queryParams["chvDX"] = queryParams["chkDx"];
        queryParams["chvBilltype"] = queryParams["billType"];
        queryParams["chvDTypeId"] = queryParams["dtypeid"];
        queryParams["chvParentID"] = queryParams["parid"];
        // DoQuery uses the same row count to turn the pager's offset into a page number, so both
        // must agree.
        queryParams["intPageSize"] = CarpaServer.UserInfo.UserDeRowCount;
        queryParams["sortfield"] = "";//数据排序规则
        queryParams["checkCode"] = "";
        queryParams["checkName"] = "";
        // stypeid is set to "" only when the page did not send it.
        if (!queryParams.ContainsKey("stypeid")) queryParams.CheckSetValue("stypeid", "");
    }
    /// <summary>
    /// Runs the procedure in totals mode on page 1. Every returned row overwrites the same keys, so
    /// the last row's values are the ones kept; an empty result returns an empty hash.
    /// </summary>
    protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
    {
        dbHelper.CommandTimeout = 2000;
        IHashObject sum = new HashObject();
        queryParams["chrFlag"] = "3";
        queryParams["intPageNo"] = "1";
        DataTable sumTable = CarpaServer.AppUtilsFunction.ExecuteProcedure("Web_StatTypeGatherDetailQuery", queryParams);
        foreach (DataRow dr in sumTable.Rows)
        {
            sum["qty"] = (decimal)dr["sum_qty"];
            sum["total"] = (decimal)dr["sum_total"];
            sum["costtotal"] = (decimal)dr["sum_costtotal"];
            sum["maoli"] = (decimal)dr["sum_maoli"];
            // Tax is the difference between the taxed and untaxed totals, e.g. 113.00 - 100.00 =
            // 13.00.
            sum["taxge"] = (decimal)dr["sum_taxtotal"] - (decimal)dr["sum_total"];
            sum["taxtotal"] = (decimal)dr["sum_taxtotal"];
            sum["sharefee"] = (decimal)dr["sharefee"];
        }
        itemCount = recordCount;
        return sum;
    }
    protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
    {
        dbHelper.CommandTimeout = 2000;
        table = new DataTable();
        // first is a zero-based offset and becomes one-based here before dividing. With 20 rows
        // per page: offset 0 gives 1/20, rounded up to page 1; offset 20 gives 21/20, page 2;
        // offset 39 gives 40/20, page 2.
        int pageNo = (int)Math.Ceiling((decimal)++first / (decimal)CarpaServer.UserInfo.UserDeRowCount);
        // Reporting mode asks for everything as page 1; otherwise only the computed page is
        // fetched.
        queryParams["chrFlag"] = IsReporting ? "2" : "1";
        queryParams["intPageNo"] = IsReporting ? 1 : pageNo;
        queryParams["chvBilltype"] = queryParams["billType"];
        table = CarpaServer.AppUtilsFunction.ExecuteProcedure("Web_StatTypeGatherDetailQuery", queryParams);
        // Outside reporting the last row must be the trailer row carrying rowscount. This needs
        // the result to have at least one row.
        if (!IsReporting)
        {
            recordCount = Convert.ToInt32(table.Rows[table.Rows.Count - 1]["rowscount"]);
        }
        // FormatData also sets recordCount from the trailer row and marks that row deleted before
        // the table is handed back.
        FormatData(table);
        return table;
    }
    /// <summary>
    /// i follows the row order of table. Rows whose bname1 is null or empty get the "null" marker
    /// and stay unmerged.
    /// </summary>
    void IPagerDataCellMerge.AddCellMergeItems(CellMergeItemCollection items)
    {
        int colsInHead = 19;
        if (queryParams["inputType"].ToString() == "P")
        {
            colsInHead += 5;
        }
        if (queryParams["inputType"].ToString() != "P" && queryParams["chkPf"].ToString() == "1")
        {
            colsInHead += 4;
        }
        int i = 0;
        string strValue;
        foreach (DataRow dr in table.Rows)
        {
            strValue = String.IsNullOrEmpty(dr["bname1"] as string) ? "null" : (string)dr["bname1"];
            // Subtotal rows merge billdate through fullname with right-aligned text; any other
            // named row is a group header merged billdate through checkename with a light blue
            // background.
            if (strValue == "小计")
            {
                CellMergeItem mergeItem = items.Add(i, "billdate", "fullname", "bname1");
                mergeItem.TextAlign = Galbenia.Web.Script.HAlign.Right;
            }
            else if (strValue != "null")
            {
                CellMergeItem mergeItem = items.Add(i, "billdate", "checkename", "bname1");
                mergeItem.TextBgColor = "#EAF7FF";
            }
            ++i;
        }
    }
    /// <summary>
    /// Procedure totals are shown under the display column names: qty goes under punitqty and
    /// costtotal under sumcosttotal.
    /// </summary>
    public override void AddSummaryItems(SummaryItemCollection items)
    {
        IHashObject sum = GetSumData();
        items.Add("punitqty", sum["qty"]);
        items.Add("total", sum["total"]);
        items.Add("taxtotal", sum["taxtotal"]);
        items.Add("sumcosttotal", sum["costtotal"]);

        items.Add("taxge", sum["taxge"]);
        items.Add("maoli", sum["maoli"]);
        items.Add("sharefee", sum["sharefee"]);
    }
    /// <summary>
    /// Adds the string column punitqty and rewrites rows in place. Rows with rowscount -1 are
    /// report rows, told apart by bname1: "小计" (subtotal), another non-empty value (group header),
    /// or empty (detail). A row with any other rowscount is the trailer: its value becomes
    /// recordCount and its index is saved in k.
    /// </summary>
    private DataTable FormatData(DataTable table)
    {
        table.Columns.Add("punitqty", typeof(string));
        int i = 0, k = -1;
        foreach (DataRow dr in table.Rows)
        {
            int tempI = Convert.ToInt32(dr["rowscount"]);
            if (tempI == -1)
            {
                string str = String.IsNullOrEmpty(dr["bname1"] as string) ? "null" : (string)dr["bname1"];
                if (str == "小计")
                {
                    // Subtotal rows clear per-unit values and take their amounts from the temp
                    // columns the procedure provides.
                    dr["fullname"] = "";
                    dr["price"] = DBNull.Value;
                    dr["taxprice"] = DBNull.Value;
                    dr["costprice"] = DBNull.Value;
                    dr["maolilu"] = DBNull.Value;
                    dr["totalinmoney"] = DBNull.Value;
                    dr["punitqty"] = AppUtils.FormatNumberZeroQty((decimal)dr["tempqty"], 4);
                    dr["total"] = (decimal)dr["temptotal"];
                    dr["taxtotal"] = (decimal)dr["temptaxtotal"];
                    dr["sumcosttotal"] = (decimal)dr["tempsumcosttotal"];
                    dr["sharefee"] = (decimal)dr["sharefee"];
                    dr["taxge"] = (decimal)dr["temptaxge"];
                    dr["maoli"] = (decimal)dr["tempmaoli"];
                    dr["billcode"] = "小计";
                    dr["pqty"] = DBNull.Value;
                    dr["pricetotal"] = DBNull.Value;
                    dr["aqty"] = DBNull.Value;
                    dr["antantotal"] = DBNull.Value;
                }
                else if (str != "null")
                {
                    // Header text puts fullname in brackets before bname1: fullname "A" and bname1
                    // "B" give "【A】B". All amounts are cleared so the row reads as a label.
                    dr["billcode"] = "【" + (string)dr["fullname"] + "】" + (string)dr["bname1"];
                    dr["bname1"] = "【" + (string)dr["fullname"] + "】" + (string)dr["bname1"];
                    dr["fullname"] = "";
                    dr["price"] = DBNull.Value;
                    dr["taxprice"] = DBNull.Value;
                    dr["total"] = DBNull.Value;
                    dr["taxtotal"] = DBNull.Value;
                    dr["taxge"] = DBNull.Value;
                    dr["maoli"] = DBNull.Value;
                    dr["costprice"] = DBNull.Value;
                    dr["sumcosttotal"] = DBNull.Value;
                    dr["maolilu"] = DBNull.Value;
                    dr["totalinmoney"] = DBNull.Value;
                    dr["pqty"] = DBNull.Value;
                    dr["aqty"] = DBNull.Value;
                    dr["antantotal"] = DBNull.Value;
                    dr["pricetotal"] = DBNull.Value;
                }
                else if (str == "null")
                {
                    // For detail rows of the listed bill types, money columns are cleared and only
                    // the quantity-type columns are kept.
                    if (AppUtils.ListContains("148,149,150,151",dr["billtype"].ToString()))
                    {
                        dr["kname"] = "";
                        dr["price"] = DBNull.Value;
                        dr["taxprice"] = DBNull.Value;
                        dr["total"] = DBNull.Value;
                        dr["taxtotal"] = DBNull.Value;
                        dr["taxge"] = DBNull.Value;
                        dr["maoli"] = DBNull.Value;
                        dr["costprice"] = DBNull.Value;
                        dr["sumcosttotal"] = DBNull.Value;
                        dr["maolilu"] = DBNull.Value;
                        dr["totalinmoney"] = DBNull.Value;
                        dr["punitqty"] = DBNull.Value;
                        // redword "2" flips the sign of the kept values, e.g. pqty 5 becomes -5.
                        if(dr["redword"].ToString()=="2")
                        {
                            dr["pqty"] =-Convert.ToDecimal(dr["pqty"]);
                            dr["aqty"] =-Convert.ToDecimal(dr["aqty"]);
                            dr["antantotal"] = -Convert.ToDecimal(dr["antantotal"]);
                            dr["pricetotal"] =-Convert.ToDecimal(dr["pricetotal"]);
                            
                        }
                    }
                    else
                    {
                        if (UserConfig.DoubleUnit)//开辅单位
                        {
                            // The quantity is shown in both units only when both unit names are
                            // set and unitrate1 is neither 0 nor 1; otherwise the plain quantity
                            // is formatted to 4 places.
                            if ((string)dr["punit"] != "" && (string)dr["punit1"] != "" && Convert.ToDecimal(dr["unitrate1"]) != 0 && Convert.ToDecimal(dr["unitrate1"]) != 1)
                            {
                                dr["punitqty"] = CarpaServer.Stock.StockUtils.Translate(Convert.ToDecimal(dr["qty"]), Convert.ToDecimal(dr["unitrate1"]), Convert.ToString(dr["punit"]), Convert.ToString(dr["punit1"]));
                            }
                            else
                            {
                                dr["punitqty"] = AppUtils.FormatNumberZeroQty(dr["qty"], 4);
                            }
                            // With only the base unit named and rate 0, the unit name is appended
                            // to the formatted quantity, replacing the value set just above.
                            if ((string)dr["punit"] != "" && (string)dr["punit1"] == "" && Convert.ToDecimal(dr["unitrate1"]) == 0)
                            {
                                dr["punitqty"] = AppUtils.FormatNumberZeroQty(dr["qty"], 4) + dr["punit"].ToString();
                            }
                        }
                        else//不开辅单位
                        {
                            dr["punitqty"] = AppUtils.FormatNumberZeroQty(dr["qty"], 4);
                        }
                        // Tax is recomputed per row and rounded to 2 places, e.g. taxtotal 113 and
                        // total 100 give 13.
                        dr["taxge"] = AppUtils.FormatNumberZero(Convert.ToDecimal(dr["taxtotal"]) - Convert.ToDecimal(dr["total"]), 2);
                    }
                    
                }
            }
            else
            {
                recordCount = tempI;
                k = i;
            }
            i++;
        }
        // k stays -1 when no trailer row came back, and then nothing is deleted.
        if (k >= 0)
        {
            table.Rows[k].Delete();
        }
        return table;
    }
}
