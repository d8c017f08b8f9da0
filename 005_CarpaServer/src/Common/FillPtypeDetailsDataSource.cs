/*
 * Part lines for sales invoicing. Wx_Web_InvoiceLoadPtype loads the lines of the given bills. Each
 * row's qty is reduced by the quantity already invoiced (fapiaoqty), and its totals are recomputed
 * from price and taxprice.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    ///销售开票-配件单据明细
    /// </summary>
    [Serializable]
    public class FillPtypeDetailsDataSource : XWDbPagerDataSource
    {

        /// <summary>
        /// 配件单据明细
        /// </summary>
        /// <param name="billnumberids"></param>
        public FillPtypeDetailsDataSource(string billnumberids)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams["billnumberids"] = billnumberids;
        }
         
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A null or empty id list returns an empty table without calling the database.
            if (string.IsNullOrEmpty(this.queryParams.GetValue<string>("billnumberids")))
                return new DataTable();

            DataTable dt = dbHelper.ExecuteProcedure("Wx_Web_InvoiceLoadPtype", queryParams["billnumberids"]);
             
            foreach (DataRow row in dt.Rows)
            {
                // qty never goes below 0. For example, qty 5, fapiaoqty 2, price 10 and taxprice
                // 11.3 give qty 3, total 30.00, taxtotal 33.90 and totaltax 3.90.
                if (((decimal)row["qty"] - (decimal)row["fapiaoqty"])<=0)
                    row["qty"]=0;
                else
                    row["qty"] = (decimal)row["qty"] - (decimal)row["fapiaoqty"];

                row["total"] = Math.Round((decimal)row["qty"] * (decimal)row["price"], 2);
                row["taxtotal"] = Math.Round((decimal)row["qty"] * (decimal)row["taxprice"], 2);
                // Tax is the difference of the two rounded totals, so it needs no rounding of its
                // own.
                row["totaltax"] = (decimal)row["taxtotal"] - (decimal)row["total"];


            }

            return dt;
        }


    }
}
