/*
 * Validates and stores the rows of a bill whose rows post debit and credit amounts to accounts, as
 * a PassVch subclass. CheckDetails checks each row's account, branch setup, currency, detail
 * object and amounts, and then checks that the bill balances. BillDetailSave writes the rows one
 * call at a time, while BillDetailSaveDT sends them as one table. Both then link the attachments
 * uploaded under the bill's GUID to the saved bill number.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Vch
{
	public class PassAchAccountCredence : PassVch
	{
        protected override void BillDetailSave()
        {
            // Each row becomes one GP_InsertAccountCredence call. A failure on a row is passed to
            // utils.CheckSystemExceptionError with the generic "create detail failed" message.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@TypeAtypeID", detail.typeATypeID);
                    dbHelper.AddParameter("@ATypeID", detail.typeid);
                    dbHelper.AddParameter("@J_Total", detail.j_total);
                    dbHelper.AddParameter("@D_Total", detail.d_total);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertAccountCredence");
                }
                catch (Exception err)
                {
                    utils.CheckSystemExceptionError(true, err, "创建单据明细失败，请确认后重试！");
                }
            }
            // Links the files uploaded under the bill's GUID, in both the log table and the file
            // table, to the saved bill number. A null billguid also enters this block and is sent
            // as an empty string.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid ?? "");
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }
        protected override void BillDetailSaveDT()
        {
            // The column names and the index++ assignments below must stay in the same order,
            // because each row is filled by position. A new column needs an entry in both places.
            string[] columns = new string[] { 
                "TypeAtypeId", "ATypeId", "J_Total", "D_Total", "Comment","NJ_Total","ND_Total","Cid","Rate"
            };
            DataTable dt = new DataTable();
            for (int i = 0; i < columns.Length; i++)
            {
                dt.Columns.Add(columns[i]);
            }
            foreach (Detail detail in bill.Details)
            {
                DataRow dtRow = dt.NewRow();
                int index = 0;
                dtRow[columns[index++]] = detail.nid;
                // ATypeId falls back to the account nid as text when the row has no typeid. For
                // example, nid 5 with an empty typeid stores "5".
                dtRow[columns[index++]] = string.IsNullOrEmpty(detail.typeid) ? detail.nid.ToString() : detail.typeid;
                dtRow[columns[index++]] = detail.j_total;
                dtRow[columns[index++]] = detail.d_total;
                dtRow[columns[index++]] = detail.Base;
                dtRow[columns[index++]] = detail.nj_total;
                dtRow[columns[index++]] = detail.nd_total;                
                dtRow[columns[index++]] = detail.cid;
                dtRow[columns[index++]] = detail.rate;
                dt.Rows.Add(dtRow);
            }
            // All rows go to GP_InsertAccountCredenceDT as one table parameter in a single call,
            // so any failure is reported once for the whole set.
            try
            {
                dbHelper.AddParameter("@billNumberId", bill.billnumberid);
                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@tb", dt);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertAccountCredenceDT");
            }
            catch (Exception err)
            {
                utils.CheckSystemExceptionError(true, err, "创建单据明细失败，请确认后重试！");
            }
            // This is the same attachment link as in BillDetailSave, and it runs after the table
            // insert.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid ?? "");
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }
        protected override void CheckDetails()
        {
            // An empty grid stops the check before any query runs.
            VchUtils.CheckError(bill.Details.Count == 0, "单据表格中没有数据需要保存！");

            decimal j_total = 0;
            decimal d_total = 0;
            string sql = "SELECT 1 FROM ac_items_detail WHERE STypeId=@stypeid AND nid=@nid ";
            for (int i = 0; i < bill.Details.Count; i++)
            {
                // A nid that VchUtils.CheckExists matches against the list "30,31,37" is rejected
                // as an invalid general-ledger account. Every message shows the grid row as a
                // 1-based number.
                Detail detail = bill.Details[i];
                //检测科目nid
                VchUtils.CheckError(VchUtils.CheckExists(detail.nid.ToString(), "30,31,37"),
                    "单据第{0}行，【{1}】不是一个有效的会计总账科目！", detail.__rowIndex + 1, detail.cfullname);
                // Outside V3, the account must also be set up for the bill's branch in
                // ac_items_detail. When the accounting system is in use, the account's currency
                // must match as well.
                if (AppUtils.productName != "V3")
                {
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    dbHelper.AddParameter("@nid", detail.nid);
                    VchUtils.CheckError(dbHelper.ExecuteScalerSQL(sql) == null, "单据第{0}行，【{1}】不是当前分支机构对应的科目", detail.__rowIndex + 1, detail.cfullname);
                    if (SysData.isuseacsystem)
                    {
                        string errorMsg = CheckItemsCid(bill.stypeid, detail.nid, detail.cid, detail.__rowIndex + 1, detail.cfullname);
                        // When aloneusebsys is false, a currency mismatch is a hard error. When it
                        // is true, only rows whose index i is above bill.checkindex go to
                        // VchUtils.CheckBillConfirm. For example, with checkindex 2, rows 0 to 2
                        // skip the check and rows 3 onward get it. An empty message raises
                        // nothing.
                        if (!SysData.aloneusebsys)
                            VchUtils.CheckError(errorMsg != string.Empty, errorMsg);
                        else
                        {
                            if (bill.checkindex < i)
                                VchUtils.CheckBillConfirm(errorMsg != string.Empty, i, errorMsg);
                        }
                    }
                }
                //检测明细
                string sqlChange = "";
                IHashObject rowChange = null;
                // The default query needs a leaf, undeleted BType that is not at level 0 or 1. The
                // branches below either narrow this query or replace it.
                sqlChange = "SELECT TOP 1 1 FROM BType WHERE SonNum=0 AND Deleted=0 AND Leveal NOT IN (0,1) AND TypeID=@typeid";
                if (VchUtils.CheckExists(detail.nid.ToString(), "33,27,35,39"))//是否往来
                {
                    // When not all units are allowed, nid 33 or 39 limits the unit to TypeIDs
                    // starting with 00001, and nid 27 or 35 limits it to TypeIDs starting with
                    // 00002.
                    if (!paramBase.bTypeAll)
                    {
                        if (detail.nid.ToString() == "33" || detail.nid.ToString() == "39")
                            sqlChange += " AND TypeID LIKE '00001%'";
                        else
                            sqlChange += " AND TypeID LIKE '00002%'";
                    }
                    dbHelper.AddParameter("@typeid", detail.typeid);
                }
                else if (VchUtils.CheckExists(detail.nid.ToString(), "28"))//是否有分支机构明细
                {
                    // For nid 28, the detail must be a leaf, undeleted SType row.
                    sqlChange = "SELECT TOP 1 1 FROM SType WHERE SonNum=0 AND Deleted=0 AND TypeID=@typeid";
                    dbHelper.AddParameter("@typeid", detail.typeid);
                }
                else
                {
                    // Any other account is checked as a leaf, undeleted Ac_items row by its own
                    // nid, not by the row's typeid.
                    sqlChange = "SELECT TOP 1 1 FROM Ac_items WHERE Sonnum=0 AND Deleted=0 AND nid=@typeid";
                    dbHelper.AddParameter("@typeid", detail.nid);
                }
                rowChange = dbHelper.SelectFirstRow(sqlChange);
                // The two specific messages are tested before the general check below, which
                // catches any remaining null row. Moving the general check first would replace the
                // specific messages with the generic account message.
                VchUtils.CheckError(rowChange == null && VchUtils.CheckExists(detail.nid.ToString(), "33,27,35,39"),
                    "单据第{0}行,【{1}】不是一个有效的往来单位明细！", detail.__rowIndex + 1, detail.cfullname);
                VchUtils.CheckError(rowChange == null && VchUtils.CheckExists(detail.nid.ToString(), "28"),
                    "单据第{0}行,【{1}】不是一个有效的分支机构明细！", detail.__rowIndex + 1, detail.cfullname);
                VchUtils.CheckError(rowChange == null,
                    "单据第{0}行，【{1}】不是一个有效的会计明细科目！", detail.__rowIndex + 1, detail.cfullname);
                // A row on the inner-receivables account may not name the bill's own branch as its
                // detail.
                if (detail.nid == AccountStr.InnerReceivables && detail.typeid == bill.stypeid)
                {
                    VchUtils.CheckError(true, "不能调整本单据所属分支机构的内部应收！");
                }

                // The amount checks run in this order: both sides zero or below, then both sides
                // positive, then either side negative. For example, debit 100 with credit 0
                // passes, 0/0 fails the first check, and 100/-5 passes two checks and fails the
                // third.
                VchUtils.CheckError(detail.j_total <= 0 && detail.d_total <= 0,
                    "单据第{0}行，借贷方金额不能为零或负数！", detail.__rowIndex + 1);
                VchUtils.CheckError(detail.j_total > 0 && detail.d_total > 0,
                    "单据第{0}行，借贷方只能有一方金额大于零，另一方必须等于零！", detail.__rowIndex + 1);
                VchUtils.CheckError(detail.j_total < 0 || detail.d_total < 0,
                    "单据第{0}行，借贷方金额不能为负数！", detail.__rowIndex + 1);

                //合计
                j_total += detail.j_total;
                d_total += detail.d_total;
            }
            // The bill must balance with a positive total. Rows 100/0 and 0/100 sum to 100 and 100
            // and pass, while rows 100/0 and 0/90 fail.
            VchUtils.CheckError((j_total != d_total || j_total <= 0) || d_total <= 0,
                "单据合计中，本位币借方金额合计不等于本位币贷方金额合计 或 本位币借贷方有一方金额合计小于等于零，请确认后重试！");
        }

        /// <summary>
        /// 选择分支检测包含核算项目
        /// </summary>
        /// <param name="stypeid"></param>
        /// <param name="nid"></param>
        /// <param name="itemCid"></param>
        /// <param name="row"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        private string CheckItemsCid(string stypeid, int nid, int itemCid, int row, string itemName)
        {
            // Looks up the account's atypeid for this branch. Convert.ToString turns a missing or
            // null result into an empty string, which skips the currency check and returns no
            // error.
            string sql = "SELECT atypeid FROM Ac_Items_detail WHERE nid=@nid AND StypeId=@stypeid";
            dbHelper.AddParameter("@stypeid", stypeid);
            dbHelper.AddParameter("@nid", nid);
            string atypeid = Convert.ToString(dbHelper.ExecuteScalerSQL(sql));
            if (atypeid != string.Empty)
            {
                // A matching Ac_Account row passes in three cases: its Cid (other than 0 and -1)
                // equals the row's cid, its Cid is 0, or its Cid is -1 and the row's cid is 1. So
                // Cid 5 accepts only 5, and Cid 0 accepts any cid.
                sql = @"SELECT 1 FROM Ac_Account a JOIN Stype b ON a.StypeId=b.VerifyID  WHERE b.TypeId=@stypeid 
                    AND (a.cid NOT IN (0,-1) AND a.Cid=@cid OR a.Cid=0 OR a.Cid=-1 AND @cid=1)AND a.TypeId=@typeid";
                dbHelper.AddParameter("@stypeid", stypeid);
                dbHelper.AddParameter("@nid", nid);
                dbHelper.AddParameter("@cid", itemCid);
                dbHelper.AddParameter("@typeid", atypeid);
                // No match returns the row-numbered mismatch message. The caller then decides
                // whether it is an error or a confirmation.
                if (dbHelper.ExecuteScalerSQL(sql) == null)
                    return string.Format("单据第{0}行，【{1}】项目当前分支机构下对应的核算币种与填写币种不一致", row, itemName);
            }
            return string.Empty;
        }
	}
}
