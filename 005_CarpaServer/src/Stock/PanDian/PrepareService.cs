/*
 * Handles stocktake preparation for one warehouse over two calls, and reports back through
 * "returndata" and "returnmessage" on the same parameter object it returns. With state 0 it checks
 * that the warehouse's branch has opened its books, that the warehouse was not already prepared
 * today, and that it has no unposted check documents. It then asks the caller whether to delete
 * earlier backup data if any exists. With any other state it runs the backup procedure. The codes
 * are -1 for an error, 1 for a question to the user and 0 for done.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock.PanDian
{
    public class PrepareService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.GetDigits(Context);
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject PdPrepare(IHashObject Params)
        {
            using (DbHelper dbHelper=AppUtils.CreateDbHelper())
            {
                string strBranchId = string.Empty;
                string strsql = string.Empty;

                #region 仓库机构还未开帐，则不能准备
                // The branch check runs for every state, and it is skipped when no stock row
                // matches the warehouse.
                strsql = string.Format("select branchid from stock where typeid='{0}'", SqlText(Params.GetValue<string>("ktypeid")));
                IHashObject ihRow = dbHelper.SelectFirstRow(strsql);
                if (ihRow !=null)
                {
                    strBranchId = ihRow.GetValue("branchid","");
                    if (!AppUtils.GetBranchIniOver(strBranchId))
                    {
                        Params["returndata"] = -1;
                        Params["returnmessage"] = "当前仓库所属机构还未开帐，请开帐后继续！";
                        return Params;
                    }
                }
                #endregion
                if (Params.GetValue<int>("state") == 0)
                {// 点击准备
                    // The checks report failure by throwing, so any exception here ends the call
                    // with returndata -1 and the exception's own message.
                    try
                    {
                        // 在准备之前对此仓库做是否准备的验证-!（即此仓库准备操作是否合理）
                        CheckDate(Params);
                        //验证在此日期和此虚仓之前，所有单据是否已经过帐
                        CheckBill(Params);
                        // 判断是否要删除以前准备的数据包。
                        if (CheckIsDelStockBackup(Params,dbHelper))
                        {
                            // Returning 1 stops before any backup is made; a backup only happens
                            // in a later call with a nonzero state.
                            Params["returndata"] = 1;
                            Params["returnmessage"] = "此仓库以前有盘点准备的信息,是否将此仓库准备的数据全部删除？";
                            return Params;
                        }
                    }
                    catch (Exception e)
                    {
                        Params["returndata"] = -1;
                        Params["returnmessage"] = e.Message;
                        return Params;
                    }
                }
                else // 对话框的选项===
                {
                    //① 选择删除数据     ② 选择不删除数据
                    // ① 删除以前的数据，并获取新数据
                    // ② 不删除以前的数据，直接查以前的准备好的数据
                    try
                    {
                        //Delete and Insert
                        InsertStockBackup(Params, Params.GetValue<int>("state") == 1 ? "D" : "A",dbHelper);
                    }
                    catch
                    {
                        // The exception itself is discarded, and the message depends only on
                        // whether state was 1.
                        Params["returndata"] = -1;
                        Params["returnmessage"] = Params.GetValue<int>("state") == 1 ? "删除此仓库以前有盘点准备信息失败！" : "数据备份失败！";
                        return Params;
                    }
                }
            }
            //正常备份
            Params["returndata"] = 0;
            Params["returnmessage"] = "";
            return Params;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null
        /// into an empty string; for example, ab'c becomes ab''c.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Fails only when both stockpdstate and dlyndxchecked hold a row for the current date and
        /// this warehouse; a row in just one of them passes. On success it stores the current date
        /// in Params["date"], which CheckIsDelStockBackup later reads back as a DateTime.
        /// </summary>
        private void CheckDate(IHashObject Params)
        {
            string sql = "";
            string sDate = AppUtils.GetCruDate();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //同一日期内仓库不能盘点2次
                sql = "select 1 from stockpdstate where pddate='" + sDate + "' and KtypeId='" + SqlText(Params.GetValue<string>("ktypeid")) + "' ";
                if (dbHelper.ExecuteScalerSQL(sql) != null)
                {
                    sql = "select 1 from dlyndxchecked where pddate='" + sDate + "' and KtypeId='" + SqlText(Params.GetValue<string>("ktypeid")) + "' ";
                    if (dbHelper.ExecuteScalerSQL(sql) != null)
                        throw new Exception("同一日期内不能对同一仓库做两次盘点准备！");
                }
            }
            //以日期做索引，
            Params["date"] = sDate;
        }

        /// <summary>
        /// 验证此日期和此虚仓之前，所有单据是否已经过帐
        /// </summary>
        private void CheckBill(IHashObject Params)
        {
            string sql = "";
            string msg = "";

            // There is no date condition here, so any row for this warehouse with draft below 2
            // blocks preparation, whatever its date.
            sql = "Select vchcode from DlyNdxChecked where draft<2 and KtypeId='" + SqlText(Params.GetValue<string>("ktypeid")) + "' ";
            msg = "选择的仓库此前还有没有过帐的盘点单，此时不能作盘点准备！";
              using (DbHelper dbHelper = AppUtils.CreateDbHelper())
              {
                  if (dbHelper.ExecuteScalerSQL(sql)!=null)
                      throw new Exception(msg);
              }
        }

        /// <summary>
        /// Runs FZGetGoodsStockBackup on the caller's DbHelper with the date, an empty type and the
        /// warehouse; any returned row counts as existing preparation data.
        /// </summary>
        private bool CheckIsDelStockBackup(IHashObject Params,DbHelper dbHelper)
        {
            dbHelper.AddParameter("Date", AppUtils.DateToStr(Params.GetValue<DateTime>("date")));
            dbHelper.AddParameter("sType", "");
            dbHelper.AddParameter("KtypeId", Params.GetValue<string>("ktypeid"));
            DataTable dt = dbHelper.ExecuteProcedure("FZGetGoodsStockBackup");
            if (dt.Rows.Count > 0)
                return true;
            else return false;
        }

        /// <summary>
        /// The run type is "D" for state 1 and "A" for other nonzero states. In this path "date"
        /// must already be in the incoming parameters, because CheckDate is not called.
        /// </summary>
        private void InsertStockBackup(IHashObject Params,string strRumType,DbHelper dbHelper)
        {
            dbHelper.AddParameter("RunType", strRumType);
            dbHelper.AddParameter("BakDate", AppUtils.DateToStr(Params.GetValue<DateTime>("date")));
            dbHelper.AddParameter("sType", "");
            dbHelper.AddParameter("KtypeId", Params.GetValue<string>("ktypeid"));
            dbHelper.ExecuteReturnValueProcedure("FZInsertGoodsStockBackup");
        }
    }
}
