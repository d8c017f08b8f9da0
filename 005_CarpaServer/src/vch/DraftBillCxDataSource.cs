/*
 * Pages the draft bill list through the stored procedure Web_QueryDraft. It passes chrFlag 1 for a
 * page of rows, 2 when reporting, and 3 for the summary row. DoQuery saves the total bill count
 * from the first returned row into a field, and DoSum reports that saved count, so it is 0 until a
 * query has run. GetResultDataTable (per row) and AddSummaryItems (footer) apply the same
 * bill-type rules. When Limit.LIMIT_CHECKCOSTPRICE is false and the type is in the listed set,
 * amounts show as "****". Types in a second list show blank amounts. All other amounts are
 * formatted from the procedure's columns.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Logging;
using CarpaServer.Common;
using System.Data.SqlClient;
namespace CarpaServer.Vch
{
    [Serializable]
    public class DraftBillCxDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Bill count from the latest DoQuery; DoSum hands it to the pager as the item count.
        /// </summary>
        int intBillCount = 0;
        /// <summary>
        /// Clears usercode, fullname and audstate, and fixes the sort order to newest bill date and
        /// then bill code. Any values the page sent for these keys are overwritten.
        /// </summary>
        public DraftBillCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["audstate"] = "";
            queryParams["orderby"] = "a.billdate desc,a.billcode desc";
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            queryParams["BtypeIDS"] = queryParams["btypeid"];
            queryParams["chrFlag"] = 1;
            // When reporting, chrFlag 2 is sent and PageNo is left as it already stands in
            // queryParams.
            if (IsReporting)
            {
                queryParams["chrFlag"] = 2;
            }
            else
            {
                // Turns the zero-based first row into a one-based page number. For example, first
                // 40 and count 20 give ceil(41/20) = 3, and first 39 gives ceil(40/20) = 2. count
                // must be nonzero, because decimal division by zero throws.
                int PageNo = (int)Math.Ceiling(((decimal)first + 1) / count);
                queryParams["PageNo"] = PageNo;
            }
            queryParams["UserDeRowCount"] = count;
            // The field is passed as the out argument, so the count found in GetResultDataTable is
            // kept for DoSum.
            return GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Web_QueryDraft", queryParams), out intBillCount);
        }
        /// <summary>
        /// Does nothing when billtype is empty. Otherwise it reads the summary values from
        /// base.GetSumData and applies the same type rules as the rows. The footer mtotalmoney and
        /// mtotalinmoney take the summary's ntotalmoney and ntotalinmoney.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            //算法中计算数量合计和特殊费用的
            if (queryParams["billtype"].ToString() != "")
            {
                IHashObject sumData = base.GetSumData();
                items.Add("totalqty", sumData["totalqty"]);
                // Uses the same type list as GetResultDataTable uses for totalmoney, so the footer
                // masks exactly the types the rows mask.
                if (Limit.LIMIT_CHECKCOSTPRICE == false && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161,173,174,188,201,202",queryParams["billtype"].ToString()))
                {
                    items.Add("ntotalmoney", "****");
                    items.Add("mtotalmoney", "****");
                }
                else
                {
                    // Types in this list get blank money totals when they are not masked. Type 17
                    // is in both lists, so it shows "****" without the cost-price right and blanks
                    // with it.
                    if(AppUtils.ListContains("17,9,14,126,139",queryParams["billtype"].ToString()))
                    {
                        items.Add("ntotalmoney", "");
                        items.Add("mtotalmoney", "");
                    }
                    else
                    {
                        items.Add("ntotalmoney", sumData["totalmoney"]);
                        //算法中为返回的特殊费用合计存为_ntotalmoney
                        items.Add("mtotalmoney", sumData["ntotalmoney"]);
                    }
                }

                // The in-money mask list lacks 17, 173, 174, 188, 201 and 202. Type 17 is blanked
                // just below, and the other five show in-money totals even without the cost-price
                // right.
                if (Limit.LIMIT_CHECKCOSTPRICE == false && AppUtils.ListContains("34,6,145,21,57,144,146,147,157,161", queryParams["billtype"].ToString()))
                {
                    items.Add("ntotalinmoney", "****");
                    items.Add("mtotalinmoney", "****");
                }
                else
                {
                    if(queryParams["billtype"].ToString() == "17")
                    {
                        items.Add("ntotalinmoney", "");
                        items.Add("mtotalinmoney", "");
                    }
                    else
                    {
                        items.Add("ntotalinmoney", sumData["totalinmoney"]);
                        //算法中为返回的特殊费用合计存为_ntotalinmoney
                        items.Add("mtotalinmoney", sumData["ntotalinmoney"]);
                    }
                }
            }
        }
        /// <summary>
        /// The item count is always the value saved by the last DoQuery. For billtype "-1" an empty
        /// hash is returned and no database call is made. Otherwise the procedure runs with chrFlag
        /// 3 and PageNo 1, and its first row is the summary; both values stay in queryParams for
        /// later calls.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = intBillCount;
            if (queryParams["billtype"].ToString() != "-1")
            {
                queryParams["chrFlag"] = 3;
                queryParams["PageNo"] = 1;
                IHashObjectList uc = AppUtilsFunction.ProcedureSelect("Web_QueryDraft", queryParams);
                return uc[0];
            }
            else
            {
                return new HashObject();
            }
        }
        /// <summary>
         /// 返回结果表
         /// </summary>
         /// <param name="dt"></param>
         /// <param name="intBillCount"></param>
         /// <returns></returns>
        public DataTable GetResultDataTable(DataTable dt,out int intBillCount)
        {
            // An out parameter must be assigned. It stays 0 when there are no rows or no totalnum
            // column.
            intBillCount = 0;
            // Read once, so every row is judged against the same cost-price right.
            bool yesNo = Limit.LIMIT_CHECKCOSTPRICE;
            String BillType = "";
            dt.Columns.Add("ntotalmoney",typeof(String));
            dt.Columns.Add("ntotalinmoney", typeof(String));
            dt.Columns.Add("mtotalmoney", typeof(String));
            dt.Columns.Add("mtotalinmoney", typeof(String));

            if (dt.Rows.Count != 0 && dt.Columns.Contains("totalnum"))
            {
                // The count is taken from the first row only.
                intBillCount = Convert.ToInt32(dt.Rows[0]["totalnum"]);
            }

            foreach (DataRow row in dt.Rows)
            {
                BillType = row["billtype"].ToString();
                // Per-row version of the footer rule. A type in the first list is masked when the
                // cost-price right is off.
                if (yesNo == false && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161,173,174,188,201,202", BillType))
                {
                    row["ntotalmoney"] = "****";
                    row["mtotalmoney"] = "****";
                }
                else
                {
                    if (AppUtils.ListContains("17,9,14,126,139",BillType))
                    {
                        row["ntotalmoney"] = "";
                        row["mtotalmoney"] = "";
                    }
                    else
                    {
                        // _ntotalmoney and _ntotalinmoney are procedure columns, formatted to 2
                        // places into the m* display columns.
                        row["ntotalmoney"] = AppUtils.FormatNumberZero(row["totalmoney"],2);
                        row["mtotalmoney"] = AppUtils.FormatNumberZero(row["_ntotalmoney"],2);
                    }
                }
                if (yesNo == false && AppUtils.ListContains("34,6,145,21,57,144,146,147,157,161",BillType))
                {
                    row["ntotalinmoney"] = "****";
                    row["mtotalinmoney"] = "****";
                }
                else
                {
                    // Type 17 gets blank in-money values whenever it is not masked.
                    if (BillType == "17")
                    {
                        row["ntotalinmoney"] = "";
                        row["mtotalinmoney"] = "";
                    }
                    else
                    {
                        row["ntotalinmoney"] = AppUtils.FormatNumberZero(row["totalinmoney"],2);
                        row["mtotalinmoney"] = AppUtils.FormatNumberZero(row["_ntotalinmoney"],2);
                    }
                }
            }
            return dt;
        }
    }
}
