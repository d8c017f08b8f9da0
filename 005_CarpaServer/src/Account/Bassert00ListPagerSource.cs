/*
 * Serves a paged list from the Gp_qrDealinCircs_CarERP procedure, using fixed query flags for the
 * current user. It also adds up the "total" column of the returned rows into one summary value,
 * which is reported under two keys.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [Serializable]
    internal class Bassert00ListPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Reset at the start of each DoQuery, so the summary only reflects the latest query.
        /// </summary>
        decimal sumQty = 0;

        [NonSerialized]
        private DataTable table = null;

        public Bassert00ListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["szFlag"] = "bassert00";
            queryParams["szPeriod"] = "";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            sumQty = 0;

            table = AppUtilsFunction.ExecuteProcedure("Gp_qrDealinCircs_CarERP", queryParams);

            foreach (DataRow dataRow in table.Rows)
            {
                // Only rows whose typeid has fewer than 9 characters are counted. With row "00001"
                // (total 3) and row "0000100001" (total 4), the sum is 3.
                if (dataRow["typeid"].ToString().Length < 9)
                {
                    if (dataRow["total"] != DBNull.Value)
                    {
                        sumQty += Convert.ToDecimal(dataRow["total"]);
                    }
                }
            }

            return table;

        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total", sumQty);
            items.Add("total1", sumQty);
        }
    }
}
