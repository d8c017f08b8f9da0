/*
 * Repair-item lines for sales invoicing. Wx_Web_InvoiceLoadRepairItems loads the lines of the
 * given bills. Each row's total is then reduced by the amount already invoiced (fapiaototal), and
 * the tax-inclusive total and the tax are recomputed from the tax rate.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 销售结算-维修项目单据明细
    /// </summary>
    [Serializable]
    public class FillItemsDetailsDataSource : XWDbPagerDataSource
    {

        /// <summary>
        /// 维修项目单据明细
        /// </summary>
        /// <param name="billnumberids"></param>
        public FillItemsDetailsDataSource(string billnumberids)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams["billnumberids"] = billnumberids;
        }
         
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A null or empty id list returns an empty table without calling the database.
            if (string.IsNullOrEmpty(this.queryParams.GetValue<string>("billnumberids")))
                return new DataTable();

            DataTable dt = dbHelper.ExecuteProcedure("Wx_Web_InvoiceLoadRepairItems", queryParams["billnumberids"]);

            foreach (DataRow row in dt.Rows)
            {
                // Lines that are fully or over-invoiced are zeroed. For example, total 100,
                // fapiaototal 40 and tax 13 give total 60, taxtotal 67.80 and totaltax 7.80. The
                // decimal casts mean a DBNull in these columns would throw.
                if (((decimal)row["total"] - (decimal)row["fapiaototal"]) <= 0)
                {
                    row["total"] = 0;
                    row["taxtotal"] = 0;
                }
                else
                {
                    row["total"] = (decimal)row["total"] - (decimal)row["fapiaototal"];
                    row["taxtotal"] = Math.Round((decimal)row["total"] *((decimal)row["tax"]/100+1), 2);
                }
                // This line runs for both branches and uses the already-adjusted total, so a
                // zeroed line gets totaltax 0.
                row["totaltax"] = Math.Round((decimal)row["total"] * (decimal)row["tax"]/100, 2);
            }

            return dt;
        }


    }
}
