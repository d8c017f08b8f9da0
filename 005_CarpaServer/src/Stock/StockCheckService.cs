/*
 * Backs the stock check (盘点) list page. Initialize points the query page at the Gp_GetStockCheck23
 * procedure, copies default query parameters and permission flags into place, and attaches a
 * processor that adds a display column for the pass flag. Each web method opens its own DbHelper:
 * ModiPass clears a check's pass flag, DelBill and DelPassBill delete one check or every passed
 * check of one ktypeid, and PdClBill runs Gp_AutoPanDianDraft in a transaction and formats its
 * output parameters for the caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockCheckService : XWDbQueryPageService
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            PagerDataSourceName = "StockCheckDataSource";

            ProcedureName = "Gp_GetStockCheck23";
            AddParams().CopyTo(QueryParams);

            Context["billTypes"] = AppUtils.GetBillTypeList();
            Context["costing"] = SysData.Costing.ToString();
            Context["enableUnCheck"] = Limit.LIMIT_STOCKUNCHECK;
            Context["enableAdd"] = Limit.LIMIT_STOCKCHECK_ADDNEW;
            Context["enableBatch"] = Limit.LIMIT_STOCKCHECK_BATCH;
            Context["enableEdit"] = Limit.LIMIT_STOCKCHECK_EDIT;
            Context["enableDelete"] = Limit.LIMIT_STOCKCHECK_DELETE;
            Context["enableHandle"] = Limit.LIMIT_STOCKCHECK_HANDLE;
            Context["enableSummary"] = Limit.LIMIT_STOCKCHECK_SUMMARY;
            Context["enableModify"] = Limit.LIMIT_STOCKCHECK_MODIFYSTATE;
            Context["enableInterface"] = Limit.LIMIT_STOCKCHECK_CHECKINTERFACE;
            Context["enableDeleteAll"] = Limit.LIMIT_STOCKCHECK_DELETEALL;

            PagerDataProcessor = new StockCheckResultProcessor();

        }
        /// <summary>
        /// 查询时需要的参数
        /// </summary>
        /// <returns></returns>
        private IHashObject AddParams()
        {
            IHashObject temp = new HashObject();
            temp["OperatorID"] = UserInfo.UserID;
            temp["StartDate"] = PageParams["startdate"];
            temp["EndDate"] = PageParams["enddate"];
            temp["ScID"] = "0";
            temp["ptypeid"] = "";
            temp["type"] = "1";
            // A missing usercode or fullname becomes an empty filter, a missing stypeid falls back
            // to the user's own, and ifwx defaults to 1; ScID, ptypeid and type are fixed.
            temp["UserCode"] = PageParams.GetValue<string>("usercode", "");
            temp["FullName"] = PageParams.GetValue<string>("fullname", "");
            temp["stypeid"] = PageParams.GetValue<string>("stypeid", UserInfo.StypeID);
            temp["ifwx"] = PageParams.GetValue<int>("ifwx", 1);
            return temp;
        }
        /// <summary>
        /// 修改审核状态
        /// </summary>
        /// <param name="nid">盘点单ID</param>
        /// <returns></returns>
        [WebMethod]
        public int ModiPass(string nid)
        {
            int result = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("@nid", nid);
                    // Sets pass to 0 for that check; result never changes, so a successful call
                    // returns 0 and any failure arrives as an exception with a fixed message.
                    dbHelper.ExecuteNonQuerySQL("update StockCheckIndex set pass=0 where stockcheckid = @nid");
                }
                catch (Exception)
                {
                    throw new Exception("执行修改盘点单状态出错！");
                }
            }
            return result;
        }
        /// <summary>
        /// 删除盘点单
        /// </summary>
        /// <param name="nid">盘点单ID</param>
        /// <returns></returns>
        [WebMethod]
        public int DelBill(string nid)
        {
            int result = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The deletion is logged with the bill id before any row is removed.
                    AppUtils.WriteDelBillInfoToTxtFile(nid, "盘点单");

                    dbHelper.AddParameter("@nid", nid);
                    // Removes the detail rows, then the header, then the print record and custom
                    // column rows stored under bill type '306', each statement with its own @nid
                    // parameter.
                    dbHelper.ExecuteNonQuerySQL("delete from StockCheck where stockcheckid = @nid");
                    dbHelper.AddParameter("@nid", nid);
                    dbHelper.ExecuteNonQuerySQL("delete from StockCheckIndex where stockcheckid = @nid");
                    dbHelper.AddParameter("@nid", nid);
                    dbHelper.ExecuteNonQuerySQL("delete from PrintRecord where BillNumberId = @nid AND BillType = '306'");
                    dbHelper.AddParameter("@nid", nid);
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM CustomBillColumns where BillNumberId = @nid AND BillType = '306'");
                    dbHelper.AddParameter("@nid", nid);
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM CustomBillDetailColumns where BillNumberId = @nid AND BillType = '306'");
                }
                catch (Exception)
                {
                    throw new Exception("执行删除盘点单出错！");
                }
            }
            return result;
        }
        /// <summary>
        /// 删除已审核的盘点单
        /// </summary>
        /// <param name="_params">包含ifwx和ktypeid的参数</param>
        /// <returns></returns>
        [WebMethod]
        public int DelPassBill(IHashObject _params)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {                
                try
                {
                    // Logged with an empty id, because this call removes many checks at once.
                    AppUtils.WriteDelBillInfoToTxtFile("", "盘点单");

                    dbHelper.AddParameter("@ifwx", _params.GetValue<string>("ifwx", ""));
                    dbHelper.AddParameter("@ktypeid", _params.GetValue<string>("ktypeid", ""));
                    // Detail rows go first because their subquery finds the checks through
                    // StockCheckIndex; deleting the headers first would leave these rows behind.
                    dbHelper.ExecuteNonQuerySQL("delete from StockCheck where stockcheckid in (select stockcheckid from StockCheckIndex where ifwx=@ifwx AND  pass = 1 AND Ktypeid=@ktypeid)");
                    dbHelper.AddParameter("@ifwx", _params.GetValue<string>("ifwx", ""));
                    dbHelper.AddParameter("@ktypeid", _params.GetValue<string>("ktypeid", ""));
                    dbHelper.ExecuteNonQuerySQL("delete from StockCheckIndex where ifwx=@ifwx AND  pass = 1 AND ktypeid=@ktypeid");
                }
                catch (Exception)
                {
                    throw new Exception("执行删除盘点单出错！");
                }
            }
            return result;
        }
        [WebMethod]
        public object[] PdClBill(string nid, string startdate, string enddate)
        {
            int result = 0, autoCount = 0;
            string allCode = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("@nid", nid);
                    dbHelper.AddParameter("@startdate", startdate);
                    dbHelper.AddParameter("@enddate", enddate);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    // The procedure fills @bcode and @autocount, and they are read back from hash
                    // under those exact names.
                    dbHelper.AddOutputParameter("@bcode", "");
                    dbHelper.AddOutputParameter("@autocount", "");
                    dbHelper.BeginTransaction();
                    IHashObject hash;
                    result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_AutoPanDianDraft", out hash);
                    // The codes and count are read from the output hash before the commit or
                    // rollback, so they are returned whatever the result is.
                    allCode = SplitString(hash);
                    autoCount = PanDianCount(hash);
                    if (result == 0)
                    {
                        dbHelper.CommitTransaction();
                    }
                    else
                    {
                        dbHelper.RollbackTransaction();
                    }

                }
                catch (Exception ex)
                {
                    // An error mentioning 还没有选择批次 is passed on with its own message; every other
                    // failure becomes the fixed 执行盘点处理出错！ text.
                    if (ex.Message.IndexOf("还没有选择批次") >= 0)
                        throw new Exception(ex.Message);
                    throw new Exception("执行盘点处理出错！");
                }
            }
            // The caller receives [procedure return value, formatted codes, count].
            return new object[] { result, allCode, autoCount };
        }
        private int PanDianCount(IHashObject hs)
        {
            if (hs == null) return 0;
            try
            {
                // null becomes 0 through ??, and any value that fails to convert, including
                // DBNull, is caught and also gives 0.
                return Convert.ToInt32(hs["@autocount"] ?? 0);
            }
            catch { return 0; }
        }
        private string SplitString(IHashObject hs)
        {
            if (hs == null || !hs.ContainsKey("@bcode")) return "";
            // Entry 0, before the first separator, is skipped: "яA1яA2" splits into "", "A1", "A2"
            // and gives "【A1】\r\n【A2】\r\n".
            string[] hsArray = hs["@bcode"].ToString().Split('я');
            if (!(hsArray.Length > 0)) return "";
            string allCode = "";
            for (int i = 1; i < hsArray.Length; i++)
            {
                allCode += string.Format("【{0}】\r\n", hsArray[i]);
            }
            return allCode;
        }

        [Serializable]
        private class StockCheckResultProcessor : XWDbPagerDataProcessor
        {
            protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
            {
                // Adds a text column npass holding "√" for passed checks and an empty string
                // otherwise; pass must be a non-null boolean for the cast to succeed.
                table.Columns.Add("npass", typeof(string));
                foreach (DataRow row in table.Rows)
                {
                    if ((bool)row["pass"]) row["npass"] = "√";
                    else row["npass"] = "";
                }
            }
        }
    }
}
