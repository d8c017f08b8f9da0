/*
 * Prepares filters for FZSaleAnalyseList_BS, runs it with named parameters, and post-processes the
 * rows. DoQuery normalizes a few query values, mapping blanks to -1, "0" or a default name, and
 * writes ochildfullname back into the shared query parameters. FormatData folds supply quantities
 * and totals into each row, then adds two percentage columns computed against table-wide sums.
 */
using System;
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class USaleAnalyseForListDataSourceHelper
    {
        private DbHelper dbHelper;

        public USaleAnalyseForListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname becomes "全部", and that value stays in
            // queryParams for later calls.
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
            string ifstop;
            // ifstop must be a non-null boolean, because unboxing throws otherwise; true is sent
            // as "1" and false as "0".
            var temp = (bool) queryParams["ifstop"];
            if (temp)
            {
                ifstop = "1";
            }
            else
            {
                ifstop = "0";
            }
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("szKtypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("szBtypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);

            dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("ifstop", ifstop);

            //辅助表
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == ""
                                                 ? -1
                                                 : queryParams["otypeid1"]);
            // As with attrib1, an empty otypeid is sent as -1. Each of otypeid1 to otypeid4 must
            // be non-null, because ToString on null throws.
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == ""
                                                 ? -1
                                                 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == ""
                                                 ? -1
                                                 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == ""
                                                 ? -1
                                                 : queryParams["otypeid4"]);

            // These parameters replace "0", not an empty string, with -1; any other value,
            // including an empty string, passes through.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0"
                                                       ? -1
                                                       : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0"
                                                       ? -1
                                                       : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0"
                                                       ? -1
                                                       : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0"
                                                       ? -1
                                                       : queryParams["otypeParentId4"]);

            dbHelper.AddParameter("Etypeid", queryParams["etypeid"]);
            // Receives the ochildfullname value defaulted at the top of DoQuery.
            dbHelper.AddParameter("SaleTraitname", queryParams["ochildfullname"]);
            dbHelper.AddParameter("Dtypeid", queryParams["dtypeid"]);
            dbHelper.AddParameter("CustType", queryParams["oparenttypeid"]);
            dbHelper.AddParameter("branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("vchtype", queryParams["vchildtypeid"]);

            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            //需求4313 增加业务员权限
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) == true ? "0" : queryParams.GetValue<string>("opid", "0"));
        
            var resultTable = dbHelper.ExecuteProcedure("FZSaleAnalyseList_BS");


            //格式化数据，计算销售数量占比和金额占比
            return FormatData(resultTable);
        }
        #region 格式化数据
        /// <summary>
        /// The first pass adds SupplyQty into qty and SupplyTotal into Total in place, and sums
        /// sqty and Profittotal. The second pass divides each row's values by those sums.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal kzsl = 0;
            decimal kzje = 0;
            decimal xssl = 0;
            decimal jeTotal = 0;

            table.Columns.Add("XSSLBL", typeof(decimal));
            table.Columns.Add("XSJEBL", typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                // Every row needs numeric qty, SupplyQty, Total, SupplyTotal, sqty and Profittotal
                // values, because Convert.ToDecimal throws on DBNull.
                row["qty"] = Convert.ToDecimal(row["qty"]) + Convert.ToDecimal(row["SupplyQty"]);
                row["Total"] = Convert.ToDecimal(row["Total"]) + Convert.ToDecimal(row["SupplyTotal"]);
                xssl = xssl + Convert.ToDecimal(row["sqty"]);
                jeTotal += Convert.ToDecimal(row["Profittotal"]);
            }
            foreach (DataRow row in table.Rows)
            {
                // XSSLBL uses sqty, not the merged qty. An sqty of 30 out of a sum of 120 gives
                // 25.00, and a Profittotal of 45 out of 150 gives an XSJEBL of 30.00.
                kzsl = Convert.ToDecimal(row["sqty"]);
                kzje = Convert.ToDecimal(row["Profittotal"]);
                // A zero sum yields DBNull rather than a division by zero. Rows with negative
                // profit can make the shares negative or greater than 100.
                if (xssl == 0)
                {
                    row["XSSLBL"] = DBNull.Value;
                }
                else
                {
                    row["XSSLBL"] = NumberUtils.Round(kzsl / xssl * 100, 2);
                }
                if (jeTotal == 0)
                {
                    row["XSJEBL"] = DBNull.Value;
                }
                else
                {
                    row["XSJEBL"] = NumberUtils.Round(kzje / jeTotal * 100, 2);
                }
                
            }
            return table;

        }
        #endregion
    }
}
