/*
 * Builds the cash and bank report page. Initialize copies the date range into the page context,
 * sets column visibility from the format flag and binds CashBankDataSource. That source hands each
 * query to a new CashBankHelper. The helper runs the detail ledger procedure when format is 1 and
 * the daily report procedure otherwise. It first maps the page's sort order into sortfield, and
 * for the ledger it blanks repeated bill header cells with FormatData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{

    /// <summary>
    /// 资金明细表
    /// 参数说明：
    /// startDate:开始日期
    /// endDate:截止日期
    /// format:格式(金额式/数量金额式)
    /// stypeid:品牌编码
    /// btypeid:往来户编号
    /// dtypeid:部门编号
    /// etypeid:业务员编厅
    /// atypeid:往来科目编码
    /// </summary>
    [NeedLogin]
    public class CashBankDayBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            HashObject obj = new HashObject();

            Context["startDate"] = AppUtils.DateToStr(PageParams["startDate"]);
            Context["endDate"] = AppUtils.DateToStr(PageParams["endDate"]);
            string format = PageParams["format"].ToString();
            // Convert.ToInt16 turns a numeric string or number into the flag, and a null value
            // becomes 0. The flag is only stored in obj for the page.
            int showZero = Convert.ToInt16(PageParams["showZero"]);

            Context["obj"] = obj;
            Context["CashBankDataSource"] = new CashBankDataSource(PageParams);
            // Format 0 shows the total money column and hides the account column. Any other value,
            // including 1, does the opposite.
            Context["totalMoneyVisible"] = format == "0" ? true : false;
            Context["atypeVisible"] = format == "0" ? false : true;
            

            //0-不显示零发生额，1-只显示有发生额的会计科目
            obj["showZero"] = showZero;
            //格式(0金额式/1数量金额式)
            obj["format"] = format;
        }
    }

    [Serializable]
    public class CashBankDataSource : XWDbPagerDataSource
    {
        public CashBankDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper wraps the DbHelper supplied for this query, so no helper state carries
            // over between queries.
            CashBankHelper helper = new CashBankHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Registers these five result columns by name as summary items for the pager.
            items.Add("totalmoney");
            items.Add("totalinmoney_ar");
            items.Add("totalmoney_ar");
            items.Add("totalinmoney_ap");
            items.Add("totalmoney_ap");
        }
    }

    public class CashBankHelper
    {
        DbHelper dbHelper;
        public CashBankHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IDictionary<string, Object> queryParams)
        {
            DataTable table = new DataTable();

            // Only the exact string 1 selects the ledger. Any other format, 0 included, runs the
            // daily report.
            string type = queryParams["format"].ToString();

            if (type == "1")
            {//现金银行明细账
                // A non-empty orderby replaces sortfield. Otherwise whatever sortfield the page
                // sent is passed on unchanged.
                if (queryParams.Keys.Contains("orderby"))
                {
                    string orderby = queryParams["orderby"].ToString();
                    if (!string.IsNullOrEmpty(orderby))
                    {
                        queryParams["sortfield"] = queryParams["orderby"];
                    }
                }

                // The arguments are passed without names, so their order follows the procedure's
                // parameter list. The current user id is always the third argument.
                table = dbHelper.ExecuteProcedure("Web_AccountCashBankReportDetail",
                    queryParams["startDate"],//开始日期
                    queryParams["endDate"],//截止日期
                    UserInfo.UserID,
                    queryParams["stypeid"],	//品牌
                    queryParams["btypeid"], //往来客户				
                    queryParams["etypeid"], //员工			
                    queryParams["atypeid"],	//会计科目
                    queryParams["dtypeid"],
                    queryParams["billtype"],
                    queryParams["comment"],
                    queryParams["explain"],
                    queryParams["sortfield"]);

                // Only the ledger result is post-processed; the daily report is returned as the
                // procedure produced it.
                table= FormatData(table);

            }
            else
            {//现金银行日报表

                if (queryParams.Keys.Contains("orderby"))
                {
                    string orderby =queryParams["orderby"].ToString();
                    // A sort order that mentions atypeid is not applied to the daily report, which
                    // keeps the sortfield the page already sent.
                    if (!string.IsNullOrEmpty(orderby) && !orderby.Contains("atypeid"))
                    {
                        queryParams["sortfield"] = queryParams["orderby"];
                    }
                }

                table = dbHelper.ExecuteProcedure("Web_AccountCashBankReport",
                    queryParams["startDate"],//开始日期
                    queryParams["endDate"],//截止日期
                    UserInfo.UserID,
                    queryParams["stypeid"],	//品牌
                    queryParams["btypeid"], //往来客户				
                    queryParams["etypeid"], //员工			
                    queryParams["atypeid"],	//会计科目
                    queryParams["dtypeid"],
                    queryParams["billtype"],
                    queryParams["comment"],
                    queryParams["explain"],
                    queryParams["sortfield"]);
            }

            return table;
        }

        /// <summary>
        /// 隐藏重复单据号
        /// </summary>
        public DataTable FormatData(DataTable table)
        {

            // Holds the previous row's bill number and starts empty. The first row is therefore
            // blanked only if its own bill number is also empty and it has an account name.
            string billNumberID = string.Empty;
            string Lbillnumberid = string.Empty;
            string atypename = string.Empty;

            //去除重复单据号
            foreach (System.Data.DataRow RowData in table.Rows)
            {

                billNumberID = RowData["billnumberid"].ToString();
                atypename = RowData["atypename"].ToString();

                // Each row is compared only with the row just before it, so rows of one bill are
                // hidden only when they are adjacent. For billnumberid 7, 7, 8 with account names
                // filled in, only the second row loses its bill code, name, party, staff and brand
                // cells.
                if (billNumberID == Lbillnumberid && atypename != string.Empty)
                {

                    RowData["billcode"] = "";
                    RowData["billname"] = "";
                    RowData["btypeid"] = "";
                    RowData["dealbtypeid"] = "";
                    RowData["etypeid"] = "";
                    RowData["stypeid"] = "";
                }

                // This is updated on every row, blanked ones included, so a run of three rows for
                // one bill blanks the second and the third.
                Lbillnumberid = billNumberID;

            }

            return table;
        }
    }
}
