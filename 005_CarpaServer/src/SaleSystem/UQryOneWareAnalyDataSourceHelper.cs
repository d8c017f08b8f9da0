/*
 * Builds the single-product analysis table: one row per measure, a year column and twelve month
 * columns. DoQuery first works out which product id to use for the comparison query, then calls
 * the FZOnePtypeAnalyse_BS procedure four times with different id and mode arguments. The four
 * results are the product's monthly rows, the comparison rows, the all-goods rows, and one yearly
 * row for the product. LoadDataFromDataSet matches each month through the IDEID column and writes
 * quantities, amounts, profits and percentages into the layout from buildTable. It then fills the
 * year column from the yearly row and the monthly sums, and rounds the percentage rows to two
 * places.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Galbenia.Web.Script;  //增加脚本编写

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 单一商品分析Helper类
    /// </summary>
    public class UQryOneWareAnalyDataSourceHelper
    {

        /// <summary>
        /// The caller supplies this helper and it is used for every query; this class does not
        /// dispose it.
        /// </summary>
        private Galbenia.Web.Script.DbHelper dbHelper;
        public UQryOneWareAnalyDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable ClientDataSet1 = new DataTable();
            DataTable ClientDataSet2 = new DataTable();
            DataTable ClientDataSet3 = new DataTable();
            DataTable ClientDataSet = new DataTable();
            // ParID stays empty unless a ptypeid is given and found in PType; an empty ParID is
            // still passed as the id of the second procedure call.
            string ParID = "";


            if (queryParams["ptypeid"] != null && queryParams["ptypeid"].ToString() != "")
            {
                // Single quotes in the id are doubled before it is placed inside the quoted SQL
                // literal.
                DataTable dTable = dbHelper.ExecuteSQL("SELECT ParId,leveal FROM PType WHERE typeId ='" + queryParams["ptypeid"].ToString().Replace("'", "''") + "' ");

                if (dTable.Rows.Count > 0)
                {
                    // The found row decides ParID in one of three ways. parid "00000" with leveal
                    // other than "1" gives an empty ParID; leveal "1" uses the product id itself;
                    // anything else uses its parid. The later checks read columns by position, 1
                    // for leveal and 0 for ParId, which matches the SELECT order. Example: parid
                    // "00012" with leveal "3" gives ParID "00012".
                    if (dTable.Rows[0]["parid"].ToString() == "00000" && dTable.Rows[0]["leveal"].ToString() != "1")
                    {
                        ParID = "";
                    }
                    else if (dTable.Rows[0][1].ToString() == "1")
                    {
                        ParID = queryParams["ptypeid"].ToString();
                    }
                    else
                    {
                        ParID = dTable.Rows[0][0].ToString();
                    }

                }
            }


            #region Query
            // All four calls pass startdate with "-" appended, the ctypeid and the current user
            // id. They differ only in the id and the number passed second: product id with 0,
            // ParID with 1, an empty id with 11, and product id with 13.
            ClientDataSet1 = dbHelper.ExecuteProcedure("FZOnePtypeAnalyse_BS", queryParams["ptypeid"],
                 0,
                 (queryParams["startdate"] + "-"),
                 queryParams["ctypeid"],
                 AppUtils.UserInfo.UserID.ToString());

            ClientDataSet2 = dbHelper.ExecuteProcedure("FZOnePtypeAnalyse_BS", ParID,
                 1,
                 (queryParams["startdate"] + "-"),
                 queryParams["ctypeid"],
                 AppUtils.UserInfo.UserID.ToString());

            ClientDataSet3 = dbHelper.ExecuteProcedure("FZOnePtypeAnalyse_BS", "",
                 11,
                 (queryParams["startdate"] + "-"),
                 queryParams["ctypeid"],
                 AppUtils.UserInfo.UserID.ToString());

            ClientDataSet = dbHelper.ExecuteProcedure("FZOnePtypeAnalyse_BS", queryParams["ptypeid"],
                 13,
                 (queryParams["startdate"] + "-"),
                 queryParams["ctypeid"],
                 AppUtils.UserInfo.UserID.ToString());
            #endregion

            // ClientDataSet feeds the year column; the other three results are matched month by
            // month.
            return LoadDataFromDataSet(ClientDataSet1, ClientDataSet2, ClientDataSet3, ClientDataSet);
        }


        private DataTable LoadDataFromDataSet(DataTable ClientDataSet1,
                                      DataTable ClientDataSet2,
                                      DataTable ClientDataSet3,
                                      DataTable ClientDataSet)
        {
            //查询单一商品分析数据
            decimal SaleQty = 0, SaleTotal = 0, Profit = 0, PSaleQty = 0, PSaleTotal = 0;

            decimal PRProfit = 0, AllPSale = 0;
            // FAfterProfit sums the all-goods monthly quantity, while AllFTotal and AllFProfit sum
            // the all-goods amount and profit. They are the divisors for the year column's
            // all-goods percentages.
            decimal AllPSTotal = 0, AllPRProfit = 0, FAfterProfit = 0;

            // Sums of the comparison rows over the months that have one; they are the divisors for
            // the year column's comparison percentages.
            decimal YearPSaleQty = 0, YearPSaleTotal = 0, YearPRProfit = 0;

            decimal FNum = 0, FTotal = 0, FProfit = 0, AllFTotal = 0, AllFProfit = 0;

            // The FP values come from the first yearly row and are zero when that result is empty.
            // They fill the year column and are the divisors for table rows 10 to 12.
            decimal FPNum = 0, FPTotal = 0, FPProfit = 0;
            int FMonth;
            DataTable dt = buildTable();

            FPNum = ClientDataSet.Rows.Count != 0 ? Convert.ToDecimal(ClientDataSet.Rows[0]["Qty"]) : 0;
            FPTotal = ClientDataSet.Rows.Count != 0 ? Convert.ToDecimal(ClientDataSet.Rows[0]["DisCountTotal"]) : 0;
            // Profit is always DisCountTotal minus CostTotal; for example, 500 and 320 give 180.
            FPProfit = ClientDataSet.Rows.Count != 0 ? Convert.ToDecimal(ClientDataSet.Rows[0]["DisCountTotal"]) - Convert.ToDecimal(ClientDataSet.Rows[0]["CostTotal"]) : 0;


            // Column index i runs from 2 to 13, which is month1 to month12, and FMonth = i - 1 is
            // the IDEID looked up. For example, i = 2 filters "IDEID=1" and writes into month1.
            for (int i = 2; i <= 13; i++)
            {
                FMonth = i - 1;
                //初始化
                for (int j = 0; j < 12; j++)
                {
                    dt.Rows[j][i] = 0;
                }
                // The product values are reset each month, so a month missing from the product
                // result writes zeros.
                SaleQty = 0;
                SaleTotal = 0;
                Profit = 0;
                string ss = "IDEID=" + FMonth.ToString();
                DataRow[] dr;

                // Only the first matching row of each result is used.
                dr = ClientDataSet1.Select(ss);
                if (dr.Length > 0)
                {
                    SaleQty = Convert.ToDecimal(dr[0]["Qty"]);
                    SaleTotal = Convert.ToDecimal(dr[0]["DisCountTotal"]);
                    Profit = Convert.ToDecimal(dr[0]["DisCountTotal"]) - Convert.ToDecimal(dr[0]["CostTotal"]);
                }
                dr = null;
                dr = ClientDataSet2.Select(ss);
                if (dr.Length > 0)
                {
                    PSaleQty = Convert.ToDecimal(dr[0]["Qty"]);
                    PSaleTotal = Convert.ToDecimal(dr[0]["DisCountTotal"]);
                    PRProfit = Convert.ToDecimal(dr[0]["DisCountTotal"]) - Convert.ToDecimal(dr[0]["CostTotal"]);
                    // The yearly comparison sums grow only in months that have a comparison row.
                    YearPSaleQty = YearPSaleQty + PSaleQty;
                    YearPSaleTotal = YearPSaleTotal + PSaleTotal;
                    YearPRProfit = YearPRProfit + PRProfit;
                }
                dr = null;
                dr = ClientDataSet3.Select(ss);
                if (dr.Length > 0)
                {
                    AllPSale = Convert.ToDecimal(dr[0]["Qty"]);
                    AllPSTotal = Convert.ToDecimal(dr[0]["DisCountTotal"]);
                    AllPRProfit = Convert.ToDecimal(dr[0]["DisCountTotal"]) - Convert.ToDecimal(dr[0]["CostTotal"]);
                    FAfterProfit = FAfterProfit + AllPSale;
                    AllFTotal = AllFTotal + AllPSTotal;
                    AllFProfit = AllFProfit + AllPRProfit;
                }
                else
                {
                    // With no all-goods row for this month, none of the writes below run: rows 0
                    // to 11 keep the zeros set above even if the product sold that month, and row
                    // 12 stays DBNull.
                    continue;
                }
                //插入数据
                if (SaleQty != 0)
                    dt.Rows[0][i] = SaleQty;    //销售数量
                if (SaleTotal != 0)
                    dt.Rows[1][i] = SaleTotal;  //销售金额
                if (Profit != 0)
                    dt.Rows[2][i] = Profit;  //销售利润
                // The margin is Profit / SaleTotal × 100, rounded to two places; for example, 180
                // / 500 gives 36.00. A zero on either side writes 0 instead of dividing.
                if (SaleTotal != 0 && Profit != 0)
                    dt.Rows[3][i] = (Math.Round((Profit / SaleTotal * 100), 2));    //销售毛利率
                else
                    dt.Rows[3][i] = 0;    //销售毛利率
                // Each share divides the product figure by the matching comparison figure and
                // multiplies by 100; for example, 30 units out of 120 gives 25. If either value is
                // zero the cell gets 0, so a zero divisor never reaches the division.
                if (PSaleQty != 0 && SaleQty != 0)
                    dt.Rows[4][i] = ((SaleQty / PSaleQty) * 100);   //销售数量占本类商品
                else
                    dt.Rows[4][i] = 0;    //销售数量占本类商品
                if (PSaleTotal != 0 && SaleTotal != 0)
                    dt.Rows[5][i] = ((SaleTotal / PSaleTotal) * 100);   //销售金额占本类商品
                else
                    dt.Rows[5][i] = 0;    //销售金额占本类商品
                if (PRProfit != 0 && Profit != 0)
                    dt.Rows[6][i] = ((Profit / PRProfit) * 100);    //销售利润占本类商品
                else
                    dt.Rows[6][i] = 0;    //销售利润占本类商品

                // Same pattern, with the all-goods month figures as divisors.
                if (AllPSale != 0 && SaleQty != 0)
                    dt.Rows[7][i] = ((SaleQty / AllPSale) * 100);   //销售数量占全部商品
                else
                    dt.Rows[7][i] = 0;    //销售数量占全部商品
                if (AllPSTotal != 0 && SaleTotal != 0)
                    dt.Rows[8][i] = ((SaleTotal / AllPSTotal) * 100);   //销售金额占全部商品
                else
                    dt.Rows[8][i] = 0;    //销售金额占全部商品
                if (AllPRProfit != 0 && Profit != 0)
                    dt.Rows[9][i] = ((Profit / AllPRProfit) * 100); //销售利润占全部商品
                else
                    dt.Rows[9][i] = 0;    //销售利润占全部商品

                // Same pattern, with the yearly product totals as divisors, giving each month's
                // part of the year.
                if (FPNum != 0 && SaleQty != 0)
                    dt.Rows[10][i] = ((SaleQty / FPNum) * 100); //当月销售量占全年销售量
                else
                    dt.Rows[10][i] = 0;    //当月销售量占全年销售量
                if (FPTotal != 0 && SaleTotal != 0)
                    dt.Rows[11][i] = ((SaleTotal / FPTotal) * 100); //当月销售额占全年销售额
                else
                    dt.Rows[11][i] = 0;    //当月销售额占全年销售额
                if (FPProfit != 0 && Profit != 0)
                    dt.Rows[12][i] = ((Profit / FPProfit) * 100);   //当月销售利润占全年销售利润
                else
                    dt.Rows[12][i] = 0;   //当月销售利润占全年销售利润
            }

            //第一
            dt.Rows[0][1] = (FPNum);
            dt.Rows[1][1] = (FPTotal);
            dt.Rows[2][1] = FPProfit;
            // The year column takes quantity, amount and profit from the yearly row and reads them
            // back as decimals for the ratios below. Unlike the months, the year margin is not
            // rounded here.
            FNum = Convert.ToDecimal(dt.Rows[0][1]);
            FTotal = Convert.ToDecimal(dt.Rows[1][1]);
            FProfit = Convert.ToDecimal(dt.Rows[2][1]);
            if (FTotal != 0)
                dt.Rows[3][1] = (FProfit / FTotal * 100);
            else
                dt.Rows[3][1] = 0;
            // The year-column shares divide by sums built up over the months, not by a separate
            // yearly query; for example, FNum 40 against YearPSaleQty 160 gives 25.
            if (YearPSaleQty != 0)
                dt.Rows[4][1] = ((FNum / YearPSaleQty) * 100);
            else
                dt.Rows[4][1] = 0;
            if (YearPSaleTotal != 0)
                dt.Rows[5][1] = ((FTotal / YearPSaleTotal) * 100);
            else
                dt.Rows[5][1] = 0;
            if (YearPRProfit != 0)
                dt.Rows[6][1] = ((FProfit / YearPRProfit) * 100);
            else
                dt.Rows[6][1] = 0;

            // Nothing is written to the year column for table rows 10 to 12, so those cells stay
            // DBNull.
            if (FAfterProfit != 0)
                dt.Rows[7][1] = ((FNum / FAfterProfit) * 100);
            else
                dt.Rows[7][1] = 0;
            if (AllFTotal != 0)
                dt.Rows[8][1] = ((FTotal / AllFTotal) * 100);
            else
                dt.Rows[8][1] = 0;
            if (AllFProfit != 0)
                dt.Rows[9][1] = ((FProfit / AllFProfit) * 100);
            else
                dt.Rows[9][1] = 0;

            // Table rows 3 onward are rounded to two places, skipping DBNull cells; rows 0 to 2
            // keep full precision.
            for (int i = 3; i < dt.Rows.Count; i++)
            {
                for (int j = 1; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[i][j] != DBNull.Value)
                        dt.Rows[i][j] = Math.Round(Convert.ToDecimal(dt.Rows[i][j]), 2);
                }
            }

            return dt;
        }

        /// <summary>
        /// Creates the empty layout: xm holds the row label, while year and month1 to month12 are
        /// decimal. The 13 rows are added in the order LoadDataFromDataSet indexes them, so adding
        /// or reordering a row shifts every index used there.
        /// </summary>
        private DataTable buildTable()
        {
            //初始化内存表
            DataTable ClientDataSet = new DataTable();
            ClientDataSet.Columns.Add("xm", typeof(string));
            ClientDataSet.Columns.Add("year", typeof(decimal));
            ClientDataSet.Columns.Add("month1", typeof(decimal));
            ClientDataSet.Columns.Add("month2", typeof(decimal));
            ClientDataSet.Columns.Add("month3", typeof(decimal));
            ClientDataSet.Columns.Add("month4", typeof(decimal));
            ClientDataSet.Columns.Add("month5", typeof(decimal));
            ClientDataSet.Columns.Add("month6", typeof(decimal));
            ClientDataSet.Columns.Add("month7", typeof(decimal));
            ClientDataSet.Columns.Add("month8", typeof(decimal));
            ClientDataSet.Columns.Add("month9", typeof(decimal));
            ClientDataSet.Columns.Add("month10", typeof(decimal));
            ClientDataSet.Columns.Add("month11", typeof(decimal));
            ClientDataSet.Columns.Add("month12", typeof(decimal));

            DataRow dr = ClientDataSet.NewRow();
            dr["xm"] = "销售数量";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售金额";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售利润";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售毛利率(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售数量占本类商品的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售金额占本类商品的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售利润占本类商品的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售数量占全部商品的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售金额占全部商品的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "销售利润占全部商品的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "当月销售量占全年销售量的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "当月销售额占全年销售额的百分比(%)";
            ClientDataSet.Rows.Add(dr);
            dr = ClientDataSet.NewRow();
            dr["xm"] = "当月销售利润占全年销售利润的百分比(%)";
            ClientDataSet.Rows.Add(dr);

            return ClientDataSet;
        }
    }
}
