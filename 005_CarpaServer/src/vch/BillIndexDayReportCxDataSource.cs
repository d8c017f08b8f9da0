/*
 * Paged day report over the Gp_QueryBillIndexDay procedure. The constructor maps the page
 * parameters onto the procedure's chv-prefixed names. DoQuery computes the page number, or
 * switches to reporting mode, and hands off to BillIndexDayReportCxDataSourceHelper. The helper
 * calls the procedure with chrFlag 1 or 2, fills masked display columns and computes each bill's
 * discount once. It drops the blank-code row and returns the bill count through an out parameter,
 * which is stored in intBillCount. DoSum calls the same procedure with chrFlag 3 and reports
 * intBillCount as the item count, so that count is whatever the latest DoQuery stored.
 * AddSummaryItems masks the money totals based on the havecost flag and the user's permission.
 */
#region Using
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
#endregion

namespace CarpaServer.Vch
{
    #region 数据缓冲区横向合计
    [Serializable]
    public class BillIndexDayReportCxDataSource : XWSpPagerDataSource
    {
        // 统计后得来的单据张数
        public int intBillCount = 0;

        #region Override BaseClass
        public BillIndexDayReportCxDataSource(IHashObject pageParams):base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["chvStartDate"] = queryParams["startdate"];
            queryParams["chvEndDate"] = queryParams["enddate"];
            queryParams["chvPTypeID"] = queryParams["ptypeid"];
            queryParams["chvBTypeID"] = queryParams["dealbtypeid"];
            queryParams["chvETypeID"] = queryParams["etypeid"];
            queryParams["chvKTypeID"] = queryParams["ktypeid"];
            queryParams["chvOrderBy"] = "";
            queryParams["chvCheckeCode"] = "";
            queryParams["chvCheckeName"] = "";
            // The same UserDeRowCount divides row offsets in DoQuery, so the page size sent and
            // the page number computed agree.
            queryParams["intPageSize"] = UserInfo.UserDeRowCount;
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["chvDX"] = queryParams["dx"];
            AppUtils.setDefaultValue(queryParams, "ktypeid", UserInfo.PublicManKty);
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper, int first, int count)
        {
            int pageno;
            if (base.IsReporting)
            {
                queryParams["IsReporting"] = "1";
            }
            else
            {
                // first is a zero-based row offset; adding one and dividing with ceiling gives a
                // one-based page number. With a page size of 20, first 0 gives ceil(1/20) = 1, and
                // first 20 gives ceil(21/20) = 2. Reporting mode sends no page number.
                pageno = (int)Math.Ceiling((decimal)(++first) /UserInfo.UserDeRowCount);
                queryParams["intPageNo"] = pageno;
                queryParams["IsReporting"] = "0";
            }
            BillIndexDayReportCxDataSourceHelper handler = new BillIndexDayReportCxDataSourceHelper(dbHelper);
            // 统计得到单据张数
            return handler.DoQuery(queryParams, out intBillCount);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            IHashObject hash = GetSumData();
            items.Add("qty", hash["sum_qty"]);
            // havecost "0" shows the sums. "1" without cost permission shows ****. Any other case,
            // including "1" with the permission, also shows the sums.
            if (hash["havecost"].ToString() == "0")
            {
                items.Add("ntotal", hash["sum_total"]);
                items.Add("nsaletotal", hash["sum_saletotal"]);
                items.Add("ntaxtotal", hash["sum_taxtotal"]);
                items.Add("ncosttotal", hash["sum_costtotal"]);
                items.Add("nmaoli", hash["sum_maoli"]);
            }
            else if (hash["havecost"].ToString() == "1" && !Limit.LIMIT_CHECKCOSTPRICE)
            {
                items.Add("ntotal", "****");
                items.Add("nsaletotal", "****");
                items.Add("ntaxtotal", "****");
                items.Add("ncosttotal", "****");
                items.Add("nmaoli", "****");
            }
            else
            {
                items.Add("ntotal", hash["sum_total"]);
                items.Add("nsaletotal", hash["sum_saletotal"]);
                items.Add("ntaxtotal", hash["sum_taxtotal"]);
                items.Add("ncosttotal", hash["sum_costtotal"]);
                items.Add("nmaoli", hash["sum_maoli"]);
            }
        }

        protected override IHashObject DoSum(Galbenia.Web.Script.DbHelper dbHelper, out int itemCount)
        {
            // chrFlag 3 selects the summary form of the procedure. The sums are read from the
            // first returned row under sum_ keys, along with havecost.
            IHashObject pageParams = AppUtils.TranIDicToHash(queryParams);
            pageParams["chrFlag"] = 3;
            IHashObjectList outList = AppUtilsFunction.ProcedureSelect("Gp_QueryBillIndexDay", pageParams);
            itemCount = intBillCount;
            return outList[0];
        }
        #endregion
    }

    public class BillIndexDayReportCxDataSourceHelper
    {
        private DbHelper dbHelper;

        public BillIndexDayReportCxDataSourceHelper(DbHelper dbHelper)
        {
           this.dbHelper = dbHelper;
        }
        /// <summary>
       /// 从数据库中查询数据
       /// </summary>
       /// <param name="queryParams">查询参数</param>
       /// <param name="intBillCount">单据张数</param>
        public DataTable DoQuery(IDictionary<string, object> queryParams,out int intBillCount)
        {
            IHashObject pageParams = AppUtils.TranIDicToHash(queryParams);
            // IsReporting must be "0" or "1", as set by DoQuery. "0" selects the paged call (flag
            // 1), and anything else selects the full report call (flag 2).
            if (queryParams["IsReporting"].ToString() == "0")
            {
                pageParams["chrFlag"] = 1;
                return GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Gp_QueryBillIndexDay", pageParams), pageParams["yh"].ToString(), out intBillCount);
            }
            else
            {
                pageParams["chrFlag"] = 2;
                return GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Gp_QueryBillIndexDay", pageParams), pageParams["yh"].ToString(), out intBillCount);
            }
        }
        public DataTable GetResultDataTable(DataTable dt, string showyh,out int intBillCount)
        {
            // Stays 0 when the procedure returns no rows.
            intBillCount = 0;
            dt.Columns.Add("nprice", typeof(string));
            dt.Columns.Add("ntotal", typeof(string));
            dt.Columns.Add("nsaleprice", typeof(string));
            dt.Columns.Add("nsaletotal", typeof(string));
            dt.Columns.Add("ntaxprice", typeof(string));
            dt.Columns.Add("ntaxtotal", typeof(string));
            dt.Columns.Add("ncostprice", typeof(string));
            dt.Columns.Add("ncosttotal", typeof(string));
            // Unlike the other added columns, yh is numeric.
            dt.Columns.Add("yh", typeof(decimal));
            dt.Columns.Add("nmaoli", typeof(string));

            bool intLimit_ckcost = Limit.LIMIT_CHECKCOSTPRICE;
            string billtype = "";
            int rowindex = 0;
            int rowindex1 = -1;
            string tempbillcode = "";
            //优惠金额是否显示
            string billcode = "";
            foreach (DataRow dr in dt.Rows)
            {
                // == 从第一行获得记录总数
                intBillCount = Convert.ToInt32(dr["rowscount"]);

                // A row whose billcode is null, DBNull or empty is treated as the balance row.
                // Only its position is recorded, and no display columns are filled for it.
                if (!string.IsNullOrEmpty(dr["billcode"] as string))
                {
                    billtype = dr["billtype"].ToString();
                    // Sale and tax prices are shown when the user has cost permission or the bill
                    // type is in the list. Three types depend on the quantity sign: 155 and 174
                    // need qty > 0, and 173 needs qty < 0. For example, without permission a 173
                    // row with qty 3 is masked.
                    if ((intLimit_ckcost == true) || (AppUtils.ListContains("34,21,16,57,6,17,144,145,146,147,161,188,201,202", billtype) ||
                        (billtype == "155" && Convert.ToDecimal(dr["qty"]) > 0) || (billtype == "173" && Convert.ToDecimal(dr["qty"]) < 0) ||
                        (billtype == "174" && Convert.ToDecimal(dr["qty"]) > 0)))
                    {
                        dr["nprice"] = AppUtils.FormatNumberZero(dr["price"], 4);
                        dr["ntotal"] = AppUtils.FormatNumberZero(dr["total"], 2);
                        dr["nsaleprice"] = AppUtils.FormatNumberZero(dr["saleprice"], 4);
                        dr["nsaletotal"] = AppUtils.FormatNumberZero(dr["saletotal"], 2);
                        dr["ntaxprice"] = AppUtils.FormatNumberZero(dr["taxprice"], 4);
                        dr["ntaxtotal"] = AppUtils.FormatNumberZero(dr["taxtotal"], 2);
                    }
                    else
                    {
                        dr["nprice"] = "****";
                        dr["ntotal"] = "****";
                        dr["nsaleprice"] = "****";
                        dr["nsaletotal"] = "****";
                        dr["ntaxprice"] = "****";
                        dr["ntaxtotal"] = "****";
                    }
                    // Cost columns depend only on the permission, whatever the bill type.
                    if (intLimit_ckcost == false)
                    {
                        dr["ncostprice"] = "****";
                        dr["ncosttotal"] = "****";
                    }
                    else
                    {
                        dr["ncostprice"] = AppUtils.FormatNumberZero(dr["costprice"], 4);
                        dr["ncosttotal"] = AppUtils.FormatNumberZero(dr["costtotal"], 2);
                    }
                    billcode = dr["billcode"].ToString();
                    // The discount is written only on the first row of each bill. Later adjacent
                    // rows with the same code get 0, so a bill with several lines counts its
                    // preferencemoney once. This holds only if a bill's rows come back next to
                    // each other.
                    if (tempbillcode == billcode)
                    {
                        dr["yh"] = 0;
                    }
                    else
                    {
                        // For types 45, 34 and 161 a nonzero discount is negated, so a
                        // preferencemoney of 10 shows as -10.
                        if (AppUtils.ListContains("45,34,161", billtype) && Convert.ToDecimal(dr["preferencemoney"]) != 0)
                        {
                            dr["yh"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(dr["preferencemoney"]), 2);
                        }
                        else
                        {
                            dr["yh"] = AppUtils.FormatNumberZero(Convert.ToDecimal(dr["preferencemoney"]), 2);
                        }
                    }
                    tempbillcode = billcode;
                    dr["nmaoli"] = AppUtils.FormatNumberZero(dr["maoli"], 2);
                }
                else
                {
                    // == Rows 的最后一行将创建一个balance记录
                    rowindex1 = rowindex;
                }
                rowindex++;
            }

            if (rowindex1 != -1)
            {
                // Removal happens after the loop because changing dt.Rows during the foreach would
                // throw.
                dt.Rows.RemoveAt(rowindex1);
            }
            return dt;
        }
    }
    #endregion
}
