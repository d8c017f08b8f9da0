/*
 * Builds a paged account-statistics bill list. The constructor turns the page parameters into the
 * argument set for the stored procedure Web_QueryCompleteTotalBill. DoQuery runs that procedure
 * and adds signed, two-decimal display columns, and AddSummaryItems picks which of those columns
 * get totals. Which bill-type list and Btype value are used depends on cxfs and
 * SysData.expensetoar. DoQuery and AddSummaryItems share the showcostprice field, so the summary
 * follows whatever the most recent DoQuery run left there.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.Account
{
	/// <summary>
	///  账户统计
	/// </summary>
    [Serializable]
    public class BillJsCxDataSource : XWDbPagerDataSource
    {

        /// <summary>
        /// Cleared in DoQuery when a row of the first bill-type group is masked, and read by
        /// AddSummaryItems to mask the money totals. It starts true, so a summary built before any
        /// query shows plain totals.
        /// </summary>
        private bool showcostprice = true;
        /// <summary>
        /// pageParams is kept as queryParams and edited in place, so the caller's object also sees
        /// every key set below.
        /// </summary>
        public BillJsCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // This is the default Btype; the branches below replace it only when
            // SysData.expensetoar is 1.
            queryParams["Btype"] = "%%";

            // A cxfs of "0" picks the first bill-type list; any other value picks the second.
            if (queryParams["cxfs"].ToString() == "0")
            {
                String btypelist = "11,45,141,148,149,93,85,160,167,168,172,178,186,195,196,200,179,181,182"; // 包含 销售,进货,其他收支,零售单,配货单退货单，销售订金,进货订金,调拨，费用单
                if (SysData.expensetoar == 1)
                {
                    // With expensetoar set, type 36 joins this list and Btype becomes "00001%".
                    // The other branch uses "00002%" and adds nothing, because its list already
                    // holds 36.
                    btypelist += ",36";
                    queryParams["Btype"] = "00001%";
                }
                queryParams["billtype"] = btypelist;

            }
            else
            {
                queryParams["billtype"] = "34,6,145,151,150,84,161,170,36";
                if (SysData.expensetoar == 1)
                {
                    queryParams["Btype"] = "00002%";
                }
            }

            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["OrderField"] = "billdate asc,billcode";
            queryParams["OrderType"] = "asc";

            // The values below are stored again under second key names; DoQuery passes the whole
            // queryParams set to the procedure.
            queryParams["GBTypeId"] = queryParams["btypeid"];

            queryParams["radCx"] = queryParams["cxfs"];
            queryParams["radJs"] = queryParams["jsfs"];



            queryParams["BillTypeId"] = queryParams["billtype"];

            queryParams.CheckSetValue("etypeid", "");

        }
        /// <summary>
        /// Ignores dbHelper and fetches through AppUtilsFunction.ExecuteProcedure instead. The
        /// eight added columns are filled for every row, and the n-prefixed ones mirror the
        /// N-prefixed source columns. A DBNull in billtype or in a money column makes Convert
        /// throw.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryCompleteTotalBill", queryParams);
            dt.Columns.Add("fs", typeof(string));
            dt.Columns.Add("nfs", typeof(string));
            dt.Columns.Add("yjs", typeof(string));
            dt.Columns.Add("nyjs", typeof(string));
            dt.Columns.Add("wjs", typeof(string));
            dt.Columns.Add("nwjs", typeof(string));
            dt.Columns.Add("yh", typeof(decimal));
            dt.Columns.Add("nyh", typeof(decimal));


            // Reset on each query, so a masked earlier result does not carry over.
            showcostprice = true;
            String SeeCost = "0";
            int billtypenum = 0;
            // SeeCost is "1" only when the cost-price permission holds, and it decides masking for
            // the first bill-type group alone.
            if (Limit.LIMIT_CHECKCOSTPRICE) SeeCost = "1";

            foreach (DataRow r in dt.Rows)
            {
                billtypenum = Convert.ToInt32(r["billtype"]);
                // The first group is types 34, 6, 145, 161 and 157, whose amounts show only with
                // the permission. Only type 6 is negated: TotalMoney 120 goes to formatting as
                // -120 with 2 decimals.
                if (AppUtils.ListContains("34,6,145,161,157", billtypenum.ToString()))
                {
                    if (SeeCost == "1")
                    {
                        if (billtypenum == 6)   //退货是负数
                        {
                            r["fs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["TotalMoney"]), 2);
                            r["nfs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["NTotalMoney"]), 2);
                            r["yjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["TotalJsMoney"]), 2);
                            r["nyjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["NTotalJsMoney"]), 2);
                            r["wjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["TotalWjsMoney"]), 2);
                            r["nwjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["NTotalWjsMoney"]), 2);

                            r["yh"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["preferencemoney"]), 2);
                            r["nyh"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["npreferencemoney"]), 2);

                        }
                        else
                        {
                            r["fs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["TotalMoney"]), 2);
                            r["nfs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["NTotalMoney"]), 2);
                            r["yjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["TotalJsMoney"]), 2);
                            r["nyjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["NTotalJsMoney"]), 2);
                            r["wjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["TotalWjsMoney"]), 2);
                            r["nwjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["NTotalWjsMoney"]), 2);

                            r["yh"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["preferencemoney"]), 2);
                            r["nyh"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["npreferencemoney"]), 2);
                        }
                    }
                    else
                    {
                        // Without the permission the six money columns show "****" and the flag
                        // turns off, but yh and nyh still carry real, signed values.
                        showcostprice = false;
                        r["fs"] = "****";
                        r["nfs"] = "****";
                        r["yjs"] = "****";
                        r["nyjs"] = "****";
                        r["wjs"] = "****";
                        r["nwjs"] = "****";
                        if (billtypenum == 6)   //退货是负数      
                        {
                            r["yh"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["preferencemoney"]), 2);
                            r["nyh"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["npreferencemoney"]), 2);
                        }
                        else
                        {
                            r["yh"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["preferencemoney"]), 2);
                            r["nyh"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["npreferencemoney"]), 2);
                        }
                    }

                }
                else
                {
                    // This group is negated in every column; for example, type 45 with
                    // TotalJsMoney 80 formats yjs from -80. Types in neither list keep their sign.
                    if (AppUtils.ListContains("45,149,148,115,129,150,151", billtypenum.ToString()))
                    {
                        r["fs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["TotalMoney"]), 2);
                        r["yjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["TotalJsMoney"]), 2);
                        r["wjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["TotalWjsMoney"]), 2);
                        r["yh"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["preferencemoney"]), 2);

                        r["nfs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["NTotalMoney"]), 2);
                        r["nyjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["NTotalJsMoney"]), 2);
                        r["nwjs"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["NTotalWjsMoney"]), 2);
                        r["nyh"] = AppUtils.FormatNumberZero(-1 * Convert.ToDecimal(r["npreferencemoney"]), 2);

                    }
                    else
                    {
                        r["fs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["TotalMoney"]), 2);
                        r["yjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["TotalJsMoney"]), 2);
                        r["wjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["TotalWjsMoney"]), 2);
                        r["yh"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["preferencemoney"]), 2);


                        r["nfs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["NTotalMoney"]), 2);
                        r["nyjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["NTotalJsMoney"]), 2);
                        r["nwjs"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["NTotalWjsMoney"]), 2);
                        r["nyh"] = AppUtils.FormatNumberZero(Convert.ToDecimal(r["npreferencemoney"]), 2);
                    }
                }

            }
            return dt;
        }
        /// <summary>
        /// Totals the display columns. When showcostprice is false the money totals become "****",
        /// while yh and nyh are still summed.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {

            if (!showcostprice)
            {
                items.Add("fs", "****");
                items.Add("yjs", "****");
                items.Add("wjs", "****");
                items.Add("yh");
                // The n-prefixed totals are added only when cid is nonzero or the system is not in
                // foreign-currency mode; a missing cid counts as 0.
                if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
                {
                    items.Add("nfs", "****");
                    items.Add("nyjs", "****");
                    items.Add("nwjs", "****");
                    items.Add("nyh");
                }
            }
            else
            {
                items.Add("fs");
                items.Add("yjs");
                items.Add("wjs");
                items.Add("yh");
                if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
                {
                    items.Add("nfs");
                    items.Add("nyjs");
                    items.Add("nwjs");
                    items.Add("nyh");
                }
            }

        }
    }
}
