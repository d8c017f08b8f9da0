/*
 * Serves a paged stock-distribution report and the user's settings for the in/out stock total
 * page. WxStockDistributingLineDataSource copies the page parameters into the names that the
 * stored procedure expects. In reporting mode it switches to a print-all procedure that returns a
 * single large page. DoSum fetches subtotals and the item count from a separate calculate
 * procedure. ExpandColumn then adds one column for each customer column that the last DoQuery
 * returned. WxStockDistributingLineDataSourceHelper calls the list procedure directly with
 * positional arguments. InOutStockTotalConfigService loads the saved configuration and the
 * per-bill-type flags into Context, and SaveUserConfig writes them back through a procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;
using System.Web;
using ElreRia.Repair;

namespace CarpaServer.Repair
{
    [Serializable]
    public class WxStockDistributingLineDataSource : XWSpPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// In normal mode the procedure result has fixed columns up to this index, and every column
        /// from here on is a per-customer column. Reporting mode starts one column earlier.
        /// </summary>
        private const int cCustomerColumnStartIndex = 13;

        /// <summary>
        /// The table is not serialized, so after the data source is deserialized it stays null
        /// until DoQuery runs again. ExpandColumn reads it, so a query must come first.
        /// </summary>
        [NonSerialized]
        private DataTable table;
        public WxStockDistributingLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            this.queryParams = pageParams;
            // The constructor overrides any caller value: the first stock page is 1, zero-quantity
            // rows are hidden ("0"), and the operator is the current user.
            queryParams["intBpageNo"] = 1;
            queryParams["showzeroqty"] = "0";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);

        }
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // The chosen product id is passed as PTypeIdMx, and Ptypeid is sent empty.
            queryParams["PTypeIdMx"]=queryParams["ptypeid"];
            queryParams["Ptypeid"]="";
            // All procedure inputs are written into the same queryParams dictionary, and that
            // whole dictionary is passed to ExecuteProcedure. Both the original keys and these
            // renamed keys are therefore present.
            queryParams["PageRows"] =PageRows();
            queryParams["GoPageNo"]=GoPageNo(first, count);
            queryParams["uDeRowCount"]=count;
            queryParams["GoFlag"]=1;
            queryParams["Flag"]=1;
            queryParams["INDEX"]=1;
            queryParams["Sort"]="ASC";
            queryParams["StockPageNo"]=StockPageNo();
            queryParams["NoZero"]=queryParams["showzeroqty"];
            queryParams["srcKTypeId"]=queryParams["ktypeid"];
            queryParams["szEntryCode"]=queryParams["entrycode"];
            // The result is kept in the field as well as returned, so ExpandColumn can read the
            // column names of the latest query.
            table = dbHelper.ExecuteProcedure(proceName(), queryParams);
            return table;
        }
        /// <summary>
        /// Reporting always asks for stock page 1. Otherwise the value comes from intBpageNo, which
        /// the constructor sets to 1.
        /// </summary>
        private object StockPageNo()
        {
            if (IsReporting)
                return 1;
            return queryParams["intBpageNo"];
        }
        /// <summary>
        /// Turns the pager's zero-based first row into a one-based page number. For example, first
        /// = 20 and count = 10 give ceiling(21 / 10) = 3, and first = 0 gives 1. A count of 0 makes
        /// the decimal division throw.
        /// </summary>
        private object GoPageNo(int _first,int count)
        {
            if (IsReporting)
                return 1;
            return (int)Math.Ceiling((_first+1)/(decimal)count);
        }
        /// <summary>
        /// A normal page holds 10 rows. Reporting asks for 9999999 rows so that a single page
        /// returns everything.
        /// </summary>
        private int PageRows()
        {
            if (IsReporting)
            {
                return 9999999;
            }
            return 10;
        }
        private string proceName()
        { 
            if (IsReporting){
                return "Web_QueryWxStockDistributingLinePrintAll";
            }
            return "Web_QueryWxStockDistributingLine";
        }
        /// <summary>
        /// The calculate procedure takes positional arguments, so their order must match its
        /// parameter list as the inline names show. The length here is 14, while the helper below
        /// sends 10.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            IHashObject result = new HashObject();

            DataTable subtotalDt = dbHelper.ExecuteProcedure("Web_QueryWxStockDistributingLineCalculate",
                UserInfo.UserID,//@OperatorID
                queryParams["ptypeid"],//@Ptypeid
                queryParams["usercode"],//@MNemonicCode
                queryParams["fullname"],//@FullName
                14,//@Length
                queryParams["showzeroqty"],//@NoZero
                queryParams["intBpageNo"],//@Intbpageno
                queryParams["ktypeid"],//@srcKTypeId
                1,//@Index
                queryParams["entrycode"],//@szEntryCode
                queryParams["stypeid"]//@stypeid
                );
            // The first two result columns are skipped. Each remaining column X becomes the key X
            // followed by the stock-quantity suffix. For example, columns [a, b, K1, K2] produce
            // two keys, one for K1 and one for K2.
            for (int i = 2; i < subtotalDt.Columns.Count; i++)
            {
                result[subtotalDt.Columns[i].ColumnName + "库存数量"] = subtotalDt.Rows[0][subtotalDt.Columns[i].ColumnName];
            }
            // Row 0 is read without a check, so the procedure must return at least one row. The
            // item count comes from that row's total-pages column.
            DataRow row = subtotalDt.Rows[0];
            itemCount = Convert.ToInt32(row["总页数"]);
            return result;

        }
        /// <summary>
        /// The summary begins with a group header, then one entry per subtotal from GetSumData, and
        /// then the customer count. Convert.ToInt32 turns a null kcount into 0.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            IHashObject summaryData = GetSumData();
            items.Add("合计", SummaryKind.Group);
            foreach (KeyValuePair<string, object> item in summaryData)
            {
                items.Add(item.Key, item.Value);
            }
            items.Add("_customercount", Convert.ToInt32(queryParams["kcount"]));
        }

        /// <summary>
        /// Walks the stored table from the customer start index up to TableColumnCount. Each column
        /// name not already in Captions is added as both a caption and a data field, so a repeated
        /// name appears only once.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            Int32 i = IsReporting ? 12 : cCustomerColumnStartIndex;

            while (i<TableColumnCount)
            {
                string fieldName = table.Columns[i].ColumnName;
                fieldName = fieldName.Substring(0, fieldName.Length);
                if (info.Captions.Contains(fieldName))
                {
                    i++;
                    continue;
                }
                else
                {
                    info.Captions.Add(fieldName);
                    info.DataFields.Add(fieldName);
                }
                i++;
            }
        }
    }






    /// <summary>
    /// Runs the list procedure with a fixed page length of 10. The caller's pageNo is used directly
    /// as the page number, with no conversion from a row offset.
    /// </summary>
    public class WxStockDistributingLineDataSourceHelper
    {
        private DbHelper dbHelper;
        public WxStockDistributingLineDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {

            return GetResultTable(dbHelper.ExecuteProcedure("Web_QueryWxStockDistributingLine",
                UserInfo.UserID,//@OperatorID
                queryParams["ptypeid"],//@Ptypeid
                queryParams["usercode"],//@MNemonicCode
                queryParams["fullname"],//@FullName
                "",
                10,//@Length
                queryParams["pageNo"],//@PageNo
                1,//@Flag
                1,//@GoFlag
                1,//@Index
                "ASC",//@Sort
                queryParams["intBpageNo"],//@Intbpageno
                queryParams["showzeroqty"],//@NoZero
                queryParams["ktypeid"],//@srcKTypeId
                queryParams["entrycode"]//@szEntryCode
                ));
        }
        /// <summary>
        /// Returns the table as it came from the procedure.
        /// </summary>
        public  DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }

    [NeedLogin]
    public class InOutStockTotalConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // All flags default to true. showJe is never changed, and showHj and showBdspChecked
            // keep their defaults when no configuration row is found.
            bool showBdsp = true;
            bool showJe = true;
            bool showHj = true;
            bool showBdspChecked = true;
            string nFlag = PageParams["nFlag"].ToString();

            DataRow row = RepairUtils.GetUserWxStockConfig();
            if (row != null)
            {
                if (row["showsum"].ToString() == "0")
                    showHj = false;
                if (row["showbdptype"].ToString() == "0")
                    showBdspChecked = false;
            }
            // Flag "P" hides the option and forces it checked, whatever the stored configuration
            // says.
            if (nFlag == "P")
            {
                showBdsp = false;
                showBdspChecked = true;
            }
            Context["showBdsp"] = showBdsp;
            Context["showJe"] = showJe;
            Context["showHj"] = showHj;
            Context["showBdspChecked"] = showBdspChecked;
            Context["nFlag"] = nFlag;

            //单据类型
            bool isNull = row == null;
            Context["wxdr"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(173));//外修调入报溢
            Context["jjrk"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(165));//进件入库
            Context["zxwxrk"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(16601));//自修委托入库
            Context["smwxrk"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(17201));//扫码委托入库
            Context["sxhhrk"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(170));//申修换货入库
            Context["by"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(9));//报溢
            Context["wxdbrk"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(17501));//外修调拨入库
            Context["wxdc"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(174));//外修调出报损

            Context["zxwxck"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(16602));//自修委托出库
            Context["zjghck"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(16802));//自修返厂出库
            Context["wxqjck"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(167));//维修取件出库
            Context["smwxck"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(17202));//扫码委托出库
            Context["sxck"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(169));//申修出库
            Context["bs"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(14));//报损
            Context["wxdbck"] = ConvertUserChecked(isNull, RepairUtils.GetUserWxStockConfigBill(17502));//外修调拨出库
        }

        /// <summary>
        /// With no configuration row, the stored bill-type value is flipped; for example, false
        /// becomes checked. With a row, the value is returned as it is.
        /// </summary>
        private bool ConvertUserChecked(bool isNull,bool value)
        {
            if (isNull)
                return !value;
            return value;
        }

        /// <summary>
        /// Builds a comma-separated list of bill-type codes, one for each "…qty" key present in
        /// pageparams. For example, if only wxdrqty and byqty are present, the list is "173,9,".
        /// The trailing comma is then removed, giving "173,9". When no key is present the list
        /// stays empty.
        /// </summary>
        private bool UpdateUserConfig(IHashObject pageparams, string showdbptype, string showsum)
        {
            string strBillTypes = "";
            string money = "0";
            string ptype = showdbptype;
            string total = showsum;
            strBillTypes += pageparams.ContainsKey("wxdrqty") ? "173," : "";//外修调入报溢
            strBillTypes += pageparams.ContainsKey("jjrkqty") ? "165," : "";//进件入库
            strBillTypes += pageparams.ContainsKey("zxwxrkqty") ? "16601," : "";//自修委托入库
            strBillTypes += pageparams.ContainsKey("smwxrkqty") ? "17201," : "";//扫码委托入库
            strBillTypes += pageparams.ContainsKey("sxfhrkqty") ? "170," : "";//申修换货入库
            strBillTypes += pageparams.ContainsKey("byqty") ? "9," : "";//报溢
            strBillTypes += pageparams.ContainsKey("wxdbdrqty") ? "17501," : "";//外修调拨入库
            strBillTypes += pageparams.ContainsKey("wxdcqty") ? "174," : "";//外修调出报损

            strBillTypes += pageparams.ContainsKey("zxwxckqty") ? "16602," : "";//自修委托出库
            strBillTypes += pageparams.ContainsKey("zjghckqty") ? "16802," : "";//自修返厂出库
            strBillTypes += pageparams.ContainsKey("wxqjckqty") ? "167," : "";//维修取件出库
            strBillTypes += pageparams.ContainsKey("smwxckqty") ? "17202," : "";//扫码委托出库
            strBillTypes += pageparams.ContainsKey("sxckqty") ? "169," : "";//申修出库
            strBillTypes += pageparams.ContainsKey("bsqty") ? "14," : "";//报损
            strBillTypes += pageparams.ContainsKey("wxdbdcqty") ? "17502," : "";//外修调拨出库
            if (strBillTypes != "")
            {
                strBillTypes = strBillTypes.Substring(0, strBillTypes.Length - 1);
            }
            //以下是调接口保存
            SaveUserConfig(strBillTypes, money, ptype, total, PageParams["nFlag"].ToString());

            return false;


        }





        /// <summary>
        /// The five values are bound as named parameters of Gp_SaveWxStockUserConfig for the
        /// current user. A failure inside the call and a non-zero return value both end in the same
        /// generic exception, and the inner exception is not kept.
        /// </summary>
        [WebMethod]
        public void SaveUserConfig(string strBillTypes, string showMoney, string strBdPtype, string strSum, string nFlag)
        {
            int nReturn;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("@chvOperatorId", UserInfo.UserID);
                    dbHelper.AddParameter("@strBillTypes", strBillTypes);
                    dbHelper.AddParameter("@strBdPtype", strBdPtype);
                    dbHelper.AddParameter("@strSum", strSum);
                    dbHelper.AddParameter("@nFlag", nFlag);
                    nReturn = dbHelper.ExecuteReturnValueProcedure("Gp_SaveWxStockUserConfig");
                }
                catch { throw new Exception("保存用户配置信息失败！"); }

            }
            if (nReturn != 0)
            {
                throw new Exception("保存用户配置信息失败！");
            }
        }
    }
}
