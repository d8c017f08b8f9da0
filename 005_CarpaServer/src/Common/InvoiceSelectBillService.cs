/*
 * Prepares the page for picking bills to invoice. Initialize reads the ntype page parameter,
 * chooses from it the bill-type list to search, and puts two data sources and display flags in
 * Context. FillInvoiceSelectBillDataSource runs Gp_InvoiceQueryOldBill for the current-date range
 * and the given filters. It then flips the sign of the money columns for bill types 6 and 45 and
 * computes the uninvoiced amount of each row. FillDetailsDataSource loads lines for the bills
 * named by billnumberid through Web_InvoiceLoadBill, or returns an empty table when no ids are
 * given.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Carpa;
using CarpaServer.Vch;
using CarpaServer.Base;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class InvoiceSelectBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // 单据类型限定
            string nType = Convert.ToString(PageParams["ntype"]);
            string szBillType = string.Empty;
            // ntype "163" selects the first bill-type list and shows the ntype column; every other
            // value, including a missing one, selects the second list.
            if (nType == "163")
            {
                szBillType = "6,34,161,145";
            }
            else
            {
                szBillType = "11,45,160,305,141";
            }

            // 用户设置资料行数
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            // 单据日期
            Context["startDate"] = AppUtils.GetCruDate();
            // Start and end both default to the current date, the same values passed to the bill
            // data source below.
            Context["endDate"] = AppUtils.GetCruDate();

            Context["nType"] = nType;
            Context["dealbtypeid"] = Convert.ToString(PageParams["dealbtypeid"]);
            Context["dealbname"] = Convert.ToString(PageParams["dealbname"]);
            Context["btypeid"] = Convert.ToString(PageParams["btypeid"]);
            Context["bfullname"] = Convert.ToString(PageParams["bfullname"]);
            Context["sFullName"] = Convert.ToString(PageParams["sfullname"]);

            if (nType == "163")
            {
                Context["ntypeVisible"] = true;
            }
            else
            {
                Context["ntypeVisible"] = false;
            }
            Context["billTypes"] = AppUtils.GetBillTypeList();
            // A missing billnumberid becomes an empty string, which makes FillDetailsDataSource
            // return an empty table.
            string billnumberid = PageParams.ContainsKey("billnumberid") ? PageParams["billnumberid"].ToString() : "";
            // The argument order must match the constructor: dates, bill-type list, ntype,
            // dealbtypeid, stypeid, ptypeid, state, btypeid. The constructor stores dealbtypeid as
            // szBtypeID and btypeid as BtypeID.
            Context["FillSelectBill"] = new FillInvoiceSelectBillDataSource(AppUtils.GetCruDate(), AppUtils.GetCruDate(),
                 szBillType, nType, Convert.ToString(PageParams["dealbtypeid"]), PageParams.GetValue<string>("stypeid"),PageParams.GetValue<string>("ptypeid",""), PageParams.GetValue<int>("state"), PageParams.GetValue<string>("btypeid"));

            Context["dataSourcePtype"] = new FillDetailsDataSource(billnumberid, nType);
            //开票单价取值，1、开票单价=已开发票，获取销售单价。0、开票单价=单据成本价。
           
            Context["hCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
            Context["totalmoney1Visible"] = SysData.IsForeignCurrency;
        }
    }

    /// <summary>
    /// 数据源
    /// </summary>
    [Serializable]
    public class FillInvoiceSelectBillDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Stores each filter under the key DoQuery reads. szEtypeid, szKtypeid and szBillCode are
        /// not set here, so DoQuery falls back to empty strings for them unless they are added to
        /// queryParams later.
        /// </summary>
        public FillInvoiceSelectBillDataSource(string startDate, string endDate,
            string szBillType, string nType, string dealbtypeid, string stypeid,string ptypeid,int state, string btypeid)
            : base(UserInfo.ConnectionString)
        {
            queryParams["startDate"] = startDate;
            queryParams["endDate"] = endDate;
            queryParams["szBtypeID"] = dealbtypeid;
            queryParams["szBillType"] = szBillType;
            queryParams["stypeid"] = stypeid;
            queryParams["ptypeid"] = ptypeid;
            queryParams["nType"] = nType;
            queryParams["state"] = state;
            queryParams["BtypeID"] = btypeid;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Registers three money columns for summary totals; noinvoicetotal gets its values in
            // DoQuery.
            items.Add("totalmoney1");
            items.Add("total");
            items.Add("noinvoicetotal");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The arguments are positional, so their order must match the procedure's parameters.
            // state is read back as a string, although the constructor stores it as an int.
            DataTable dt = dbHelper.ExecuteProcedure("Gp_InvoiceQueryOldBill",
                queryParams["startDate"],//起始日期
                queryParams["endDate"],//结束日期
                queryParams["szBtypeID"],//往来单位编号
                queryParams.GetValue<string>("szEtypeid", ""),//部门编号
                queryParams.GetValue<string>("szKtypeid", ""),//员工编号
                queryParams.GetValue<string>("stypeid", ""),//商品类型编号
                queryParams.GetValue<string>("ptypeid", ""),//商品编号
                queryParams.GetValue<string>("szBillCode", ""),//单据编号
                queryParams["szBillType"],//销售单、退货单
                queryParams.GetValue<string>("nType"),//正常、红冲
                queryParams.GetValue<string>("state"), //单据状态
                  UserInfo.UserID,
                 queryParams.GetValue<string>("BtypeID")//往来单位组编号

                );

            // Rows are changed in place, so the returned table carries the adjusted values.
            foreach (DataRow row in dt.Rows)
            {
                //如果是销售退货单和零售退货单，则把现金开发票金额显示为负数，其他两种单据类型保持不变
                if (Convert.ToUInt32(row["billtype"]) == 6 || Convert.ToUInt32(row["billtype"]) == 45)
                {
                    // The sign flip happens before noinvoicetotal is computed, so these types use
                    // the negative total: totalmoney 100 and total 30 give -100 - 30 = -130, while
                    // other types give 100 - 30 = 70.
                    row["totalmoney"] = -1 * (decimal)row["totalmoney"];
                    row["totalmoney1"] = -1 * (decimal)row["totalmoney1"];
                    //负数总金额   -  已开发票金额
                    row["noinvoicetotal"] = (decimal)row["totalmoney"] - (decimal)row["total"];
                }
                else
                {
                    //正数总金额   -  已开发票金额
                    row["noinvoicetotal"] = (decimal)row["totalmoney"] - (decimal)row["total"];
                }
            }

            return dt;
        }
    }

    /// <summary>
    /// 开票单据中商品信息
    /// </summary>
    [Serializable]
    public class FillDetailsDataSource : XWDbPagerDataSource
    {
        public FillDetailsDataSource(string billnumberids, string nType)
            : base(UserInfo.ConnectionString)
        {
            queryParams["billnumberids"] = billnumberids;
            queryParams["ntype"] = nType;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // With no ids the procedure is not called, and a new DataTable with no columns is
            // returned.
            if (string.IsNullOrEmpty(queryParams.GetValue<string>("billnumberids")))
                return new DataTable();
            DataTable dt = dbHelper.ExecuteProcedure("Web_InvoiceLoadBill",
                queryParams["billnumberids"],//单据编号
                queryParams["ntype"]);

            return dt;
        }
    }
}
