/*
 * Produces the cash and bank account detail ledger. The data source seeds the query parameters and
 * hands each query to CashBankDetailHelper. The helper runs Gp_QueryMxCashBank, reads the opening
 * quantity, amount and foreign amount from its output parameters, then adds increase, decrease and
 * running-balance columns to every row, starting from the opening amount. GetTotal00 runs the same
 * procedure with Flag 00 only to fetch the opening foreign-currency amount for the page header.
 * Both helper paths write their settings into the caller's parameter object.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Account
{
    [Serializable]
    public class CashBankDetailDataSource : XWDbPagerDataSource
    {
        #region 汇总字段

        /// <summary>
        /// Hold the opening quantity, amount and foreign amount from the most recent query; the
        /// helper's out parameters overwrite them each time.
        /// </summary>
        decimal total = 0;
        decimal totalfor = 0;
        decimal qty = 0;
        #endregion

        public CashBankDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // CheckSetValue supplies stypeid and atypeid only as defaults (the user's stype and
            // parid), while OperatorId and chkRed are always overwritten.
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams.CheckSetValue("atypeid",queryParams["parid"]);
            queryParams["chkRed"] = 0;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            CashBankDetailHelper helper = new CashBankDetailHelper(dbHelper);

            return helper.DoQuery(queryParams, out qty, out total, out totalfor);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("addtotal");
            items.Add("addtotal1");
            items.Add("addtotalfor");
            items.Add("dectotal");
            items.Add("dectotal1");
            items.Add("dectotalfor");
        }
    }


    public class CashBankDetailHelper
    {
        
        DbHelper dbHelper;
        public CashBankDetailHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Runs the detail procedure once. The pre* inputs are seeded with zero, Flag and orderby
        /// are reset, and orderby takes sortfield when it is non-empty. The opening values come
        /// back in ohash under PreQty, PreTotal and PreTotalFor and are then passed out and into
        /// FormatData.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams, out decimal qtyOut, out decimal totalOut,out decimal totalOutfor)
        {

            #region 汇总字段
            decimal qty00 = 0;
            decimal total00 = 0;
            decimal total00for = 0;

            #endregion

            queryParams["preqty"] = qty00;
            queryParams["pretotal"] = total00;
            queryParams["pretotalfor"] = total00for;

            queryParams["Flag"] = "";
            queryParams["orderby"] = "";
            queryParams["Flag"] = "";
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("sortfield")))
                queryParams["orderby"] = queryParams.GetValue<string>("sortfield");

            

            IHashObject ohash;
            DataTable dataTable = new DataTable();

            dataTable = AppUtilsFunction.ExecuteProcedureAndOutputParameter("Gp_QueryMxCashBank", queryParams, out ohash);
            qty00 = Convert.ToDecimal(ohash["PreQty"]);
            total00 = Convert.ToDecimal(ohash["PreTotal"]);
            total00for = Convert.ToDecimal(ohash["PreTotalFor"]);
            qtyOut = qty00;
            totalOut = total00;
            totalOutfor = total00for;
            return FormatData(dataTable,qtyOut,totalOut,totalOutfor);
        }

        /// <summary>
        /// Adds nine decimal columns and fills them row by row. Rows with a negative total or bill
        /// type 145 count as decreases by absolute value, except that redword 2 keeps the sign: a
        /// 145 row goes to dectotal and any other row to addtotal. All other rows count as
        /// increases, except that redword 2 records the negated total as a decrease.
        /// </summary>
        private DataTable FormatData(DataTable table, decimal qty00, decimal total00,decimal total00for)
        {
            decimal preTotal00 = 0;
            decimal preTotalfor00 = 0;
            preTotal00 += total00;
            preTotalfor00 += total00for;
            // Each row gets a value in only one of addtotal or dectotal; the other column stays
            // DBNull.
            table.Columns.Add("jetotal", typeof(decimal));
            table.Columns.Add("jetotal1", typeof(decimal));
            table.Columns.Add("jetotalfor", typeof(decimal));
            table.Columns.Add("addtotal", typeof(decimal));
            table.Columns.Add("addtotal1", typeof(decimal));
            table.Columns.Add("addtotalfor", typeof(decimal));
            table.Columns.Add("dectotal", typeof(decimal));
            table.Columns.Add("dectotal1", typeof(decimal));
            table.Columns.Add("dectotalfor", typeof(decimal));
            // The running balance depends on row order, so it follows the order in which the
            // procedure returned the rows.
            foreach (DataRow row in table.Rows)
            {
                if (Convert.ToDecimal(row["total"]) < 0 || Convert.ToString(row["billtype"]) == "145"//红色反方向
                    )
                {
                    if (Convert.ToInt32(row["redword"]) == 2 && Convert.ToString(row["billtype"]) == "145")
                    {
                        row["dectotal"] = Convert.ToDecimal(row["total"]);
                        row["dectotalfor"] = Convert.ToDecimal(row["totalfor"]);
                    }
                    else if (Convert.ToInt32(row["redword"]) == 2)
                    {
                        row["addtotal"] = Convert.ToDecimal(row["total"]);
                        row["addtotalfor"] = Convert.ToDecimal(row["totalfor"]);
                    }
                    else
                    {
                        row["dectotal"] = Math.Abs(Convert.ToDecimal(row["total"]));
                        row["dectotalfor"] = Math.Abs(Convert.ToDecimal(row["totalfor"]));
                    }
                }
                else// 红色正常
                {
                    if (Convert.ToInt32(row["redword"]) == 2)
                    {
                        row["dectotal"] = -Convert.ToDecimal(row["total"]);
                        row["dectotalfor"] = -Convert.ToDecimal(row["totalfor"]);
                    }
                    else
                    {
                        row["addtotal"] = Math.Abs(Convert.ToDecimal(row["total"]));
                        row["addtotalfor"] = Math.Abs(Convert.ToDecimal(row["totalfor"]));
                    }
                }
                // Bill type 145 subtracts its signed total from the balance, and every other type
                // adds it. For example, an opening balance of 1000 followed by a 145 row of 200
                // gives 800, then a row of 300 gives 1100, then a row of -50 gives 1050.
                if (Convert.ToString(row["billtype"]) == "145")
                {
                    preTotal00 -= Convert.ToDecimal(row["total"]);
                    row["jetotal"] = preTotal00;

                    preTotalfor00 -= Convert.ToDecimal(row["totalfor"]);
                    row["jetotalfor"] = preTotalfor00;
                }
                else
                {
                    preTotal00 += Convert.ToDecimal(row["total"]);
                    row["jetotal"] = preTotal00;

                    preTotalfor00 += Convert.ToDecimal(row["totalfor"]);
                    row["jetotalfor"] = preTotalfor00;
                }
                row["jetotal"] = preTotal00;
                row["jetotalfor"] = preTotalfor00;
                row["jetotal1"] = row["jetotal"];
                row["addtotal1"] = row["addtotal"];
                row["dectotal1"] = row["dectotal"];//表格为显示一个合计所以加1
            }
            return table;
        }

        /// <summary>
        /// Runs Gp_QueryMxCashBank with Flag 00 and the same parameter setup, and returns only the
        /// PreTotalFor output; the quantity and amount are not returned. The queryParams object
        /// passed in keeps every key set here.
        /// </summary>
        public static decimal GetTotal00(IHashObject queryParams)
        {
            decimal qty00 = 0;
            decimal total00 = 0;
            decimal total00for = 0;
            decimal total00forResult = 0;

            queryParams["preqty"] = qty00;
            queryParams["pretotal"] = total00;
            queryParams["pretotalfor"] = total00for;
            queryParams["Flag"] = "00";
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams.CheckSetValue("atypeid", queryParams["parid"]);
            queryParams["orderby"] = "";
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("sortfield")))
                queryParams["orderby"] = queryParams.GetValue<string>("sortfield");

            IHashObject outputParamsGet;

            using (AppUtils.CreateDbHelper())
            {
                AppUtilsFunction.ExecuteOutputParameterProcedureAndReturnValue("Gp_QueryMxCashBank", queryParams, out outputParamsGet);
                total00forResult = Convert.ToDecimal(outputParamsGet["PreTotalFor"]);
            }
            return total00forResult;
        }
    }
}
