/*
 * Runs FN_FZDJTJGetAllVchLbk in PB mode and adds three computed columns to the result. Most
 * procedure parameters are fixed as empty or zero. Only ptypeid, parid, etypeid, ktypeid, ctypeid,
 * startdate, enddate and vchtype come from the query hash. FormatData then makes two passes over
 * the rows: the first sums total and CostTotal over the whole table, and the second fills each
 * row's difference and its shares of those sums.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Common;
    using Galbenia.Web.Script;
    using System;
    using System.Data;

    public class UQrySaleListPBDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQrySaleListPBDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@cMode", "PB");
            dbHelper.AddParameter("@szAtypeId", string.Empty);
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            // A missing or empty parid is sent as "-1".
            dbHelper.AddParameter("@szBtypeId", queryParams.GetValue<string>("parid","").Equals("")? "-1":queryParams.GetValue<string>("parid","")); //partnerid为按照品牌分析中的-1值
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szInputno", string.Empty);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@szKtypeIdOut", string.Empty);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", string.Empty);
            dbHelper.AddParameter("@szCategory", 0);
            dbHelper.AddParameter("@szSeason", 0);
            dbHelper.AddParameter("@vchtype", queryParams.GetValue<string>("vchtype", ""));
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
 
            DataTable dt = new DataTable();

            dt = dbHelper.ExecuteProcedure("FN_FZDJTJGetAllVchLbk");
            return this.FormatData(dt);
        }

        private DataTable FormatData(DataTable table)
        {
            decimal mltotal = 0;
            decimal total_all = 0;
            decimal costtotal_all = 0;
            // The three columns are added to the returned table itself and filled in the second
            // loop.
            table.Columns.Add("mltotal", typeof(decimal));
            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            // Each row's shares need the grand sums, so a full first pass comes before any row is
            // filled. A DBNull in total or CostTotal makes Convert.ToDecimal throw.
            foreach (DataRow row in table.Rows)
            {
                total_all += Convert.ToDecimal(row["total"]);//总销售额
                costtotal_all += Convert.ToDecimal(row["CostTotal"]);//总成本额
            }
            foreach (DataRow row in table.Rows)
            {
                mltotal = Convert.ToDecimal(row["total"]) - Convert.ToDecimal(row["CostTotal"]);
                row["mltotal"] = mltotal;//名利额 = 销售额 - 成本额
                // A zero grand total leaves xsbz as DBNull instead of dividing by zero.
                if(total_all == 0)
                {
                    row["xsbz"] = DBNull.Value;
                }
                else
                {
                    // For example, totals of 30 and 70 give total_all 100, so the first row's xsbz
                    // is 30.00.
                    row["xsbz"]= NumberUtils.Round(Convert.ToDecimal(row["total"])/total_all*100,2);//销售比重
                }
                // total_all minus costtotal_all equals the sum of every row's mltotal. With rows
                // of total 30 and cost 20, and total 70 and cost 40, mltotal is 10 and 30, the
                // divisor is 40, and mlbz is 25.00 and 75.00.
                if (total_all-costtotal_all == 0)
                {
                    row["mlbz"] = DBNull.Value;
                }
                else
                {
                    row["mlbz"] = NumberUtils.Round(mltotal / (total_all - costtotal_all) * 100, 2);//名利比重
                }
            }
            return table;
        }
    }
}
