/*
 * Runs the FZQuerySale stored procedure with filters taken from the query parameters, then adds
 * two percentage columns to its result. FormatData first totals qty and tax_total over all rows. A
 * second pass then sets each row's share of those totals. Every parameter goes onto the DbHelper
 * passed in, before the single procedure call.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.SaleSystem
{
    public class UQuerySaleStatusDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQuerySaleStatusDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 进行查询操作，返回结果集
        /// </summary>
        /// <param name="queryParams">查询条件</param>
        /// <returns>结果集</returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname is replaced with 全部 before it is sent as
            // @SaleTraitname. The replacement is written back into queryParams.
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
            DataTable dt = new DataTable();
            // Values go to the procedure exactly as they are stored in queryParams, with no
            // conversion.
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@SaleTraitname", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@pricetype", queryParams["iPriceType"]);
            dbHelper.AddParameter("@CustType", queryParams["oparenttypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szDtypeId", queryParams["dtypeid"]);
            dbHelper.AddParameter("@qtytype", queryParams["qtytype"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);

            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // An opid that is null or empty is sent as "0".
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));

            dt = dbHelper.ExecuteProcedure("FZQuerySale");
            return FormatData(dt);
        }
        //计算：销售量比 销售额比
        private DataTable FormatData(DataTable table)
        {
            // xsLJsl and xsLJje hold the column totals, which every row's share is divided by.
            decimal xsZsl = 0, xsZje = 0, xsLJsl = 0, xsLJje = 0;
            table.Columns.Add("xslbz", typeof(decimal));
            table.Columns.Add("xsebz", typeof(decimal));
            // The first pass sums qty and tax_total over every row. Both sums must be complete
            // before any share can be computed.
            foreach (DataRow row in table.Rows)
            {
                xsLJsl += Convert.ToDecimal(row["qty"]);
                xsLJje += Convert.ToDecimal(row["tax_total"]);
            }
            foreach (DataRow row in table.Rows)
            {
                xsZsl = Convert.ToDecimal(row["qty"]);
                xsZje = Convert.ToDecimal(row["tax_total"]);
                // When the total is zero the share is DBNull, which avoids dividing by zero. This
                // happens, for example, when every row has qty 0.
                if (xsLJsl == 0)// 分母为0
                {
                    row["xslbz"] = System.DBNull.Value;
                }
                else
                {
                    // The share is a percentage rounded to 2 places. For example, a row qty of 3
                    // out of a total of 8 gives 3/8*100 = 37.5.
                    row["xslbz"] = Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(row["qty"]) / xsLJsl * 100, 2);
                }

                if (xsLJje == 0)//分母为0
                {
                    row["xsebz"] = System.DBNull.Value;
                }
                else
                {
                    row["xsebz"] =Galbenia.Common.NumberUtils.Round(Convert.ToDecimal(row["tax_total"]) / xsLJje * 100, 2);
                }
            }
            return table;
        }
    }
}
