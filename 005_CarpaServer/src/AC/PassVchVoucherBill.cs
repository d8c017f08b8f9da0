/*
 * Posts, unposts and reverses accounting vouchers in batches, each batch inside one database
 * transaction. Each public batch method opens its own DbHelper, stores it and a new ParamBase in
 * fields, begins a transaction and runs shared checks. It then loops over the comma-separated IDs,
 * checks each voucher's rules, calls a stored procedure for that voucher and writes an operation
 * log row. When a PassVch_CheckException is caught, the batch rolls back and returns that
 * exception's Result. Any other exception is rethrown after the rollback. The per-voucher public
 * methods read the dbHelper field, so they rely on a batch method having set it first.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.AC
{
    public class PassVchVoucherBill
    {
        //找到对应的数据字符串模板
        readonly string msg = "凭证【{0}】";
        /// <summary>
        /// Set by whichever batch method is running and disposed when that method's using block
        /// ends; every helper below reads it, so they assume a batch is in progress.
        /// </summary>
        private DbHelper dbHelper;
        private ParamBase paramBase = null;

        /// <summary>
        /// This Bill is only created here. InsertOperateLog writes currentBillId, the voucher that
        /// was just processed.
        /// </summary>
        private CarpaServer.Vch.Bill bill = new CarpaServer.Vch.Bill();
        /// <summary>
        /// Handed to InsertOperateLog through this field rather than a parameter, so it must be
        /// assigned before each log call.
        /// </summary>
        private string currentBillId = string.Empty;

        #region 记账

        /// <summary>
        /// Posts every voucher in the list or none of them. Permission and environment checks run
        /// before a connection is opened. Existence, line-detail and per-voucher rules then run
        /// inside one transaction, so a failure on a later voucher also rolls back the procedure
        /// calls already made for earlier ones.
        /// </summary>
        public IHashObject BatchPass(string billIDs)
        {
            VchUtils.CheckError(!Limit.LIMIT_PASS, "您没有单据记账的权限！");
            PassVch_Helper.CheckInfo();
            using (DbHelper localHelper = AppUtils.CreateDbHelper())
            {
                this.dbHelper = localHelper;
                // The posting procedures for the whole batch run through this one helper, so each
                // command is given a long timeout.
                dbHelper.CommandTimeout = 2000;
                paramBase = new ParamBase(dbHelper);
                dbHelper.BeginTransaction();
                try
                {
                    CheckValidateAccount();
                    // Split keeps empty entries, so input such as "a,,b" or a trailing comma
                    // yields an empty ID, which goes through the same existence check as the
                    // others.
                    string[] bills = billIDs.Split(',');
                    CheckBills(bills);
                    CheckBillDetail(bills);
                    AuditingBills(bills);//审核，这是记账中的最重要的操作
                    dbHelper.CommitTransaction();
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    // Rule violations come back to the caller as a result object rather than as an
                    // exception; only those carrying an inner exception are also logged.
                    if(ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    else throw;
                }
            }
        }

        /// <summary>
        /// Re-reads each voucher's header and rejects it if it is voided, reversed, already posted
        /// or flagged with an error. Optional SysData rules add three more checks: an audit is
        /// required, bank or cash lines need a cashier recheck, and summaries must not be empty. A
        /// voucher is posted as soon as its own checks pass, so vouchers are posted one by one in
        /// list order.
        /// </summary>
        private void AuditingBills(string[] billIDs)
        {
            string sql = string.Empty;
            IHashObject row = null;

            foreach (string billid in billIDs)
            {
                // Every query in this class adds its parameters again just before it runs, so
                // @billnumberid is re-added for each statement below.
                dbHelper.AddParameter("@billnumberid", billid);
                sql = "SELECT TOP 1 * FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                // Values are compared as strings after ToString. A DBNull column becomes an empty
                // string, so an empty markerror means no error flag.
                string flowno = row["flowno"].ToString();
                string ifcheck = row["ifcheck"].ToString();
                string fchecked = row["fchecked"].ToString();
                string recheckid = row["recheckid"].ToString();
                string redword = row["redword"].ToString();
                string markerror = row["markerror"].ToString();
                //fchecked ：0未审核；1已审核；-1已废止
                VchUtils.CheckError(fchecked == "-1", "您选择的凭证中有部份已经作废，不能记账！\n\n请确认后重试！");
                VchUtils.CheckError(redword != "0", "您选择的凭证中有部份已经被冲销！\n\n请确认后重试！");
                VchUtils.CheckError(ifcheck == "t", "您选择的凭证中有部份已经记账！\n\n请确认后重试！");
                VchUtils.CheckError(!string.IsNullOrEmpty(markerror), "您选择的凭证中有部份被标记有错误！\n\n请修改后重试！");
                // With the audit-required setting on, fchecked must not be "0"; with it off,
                // unaudited vouchers may still be posted.
                VchUtils.CheckError(SysData.Acvhrchk && fchecked == "0", "您选择的凭证中有部份没有审核！\n\n请确认后重试！");
                if (SysData.Actellerchk)
                {
                    dbHelper.AddParameter("@billnumberid", billid);
                    // Returns a row if any line of this voucher is posted to a bank or cash
                    // account while the voucher's ReCheckId is empty; one such row blocks posting.
                    sql = @"SELECT  TOP 1 1 
                            FROM    Ac_Voucher V,Ac_Voucher_Bill B,Ac_Account A 
			                WHERE	V.BillNumberId = B.BillNumberId 
						            AND B.ATypeId = A.TypeId
						            AND V.BillNumberId = @billnumberid 
						            AND ISNULL(V.ReCheckId,'') = '' 
						            AND (A.IsBank = 1 OR A.IsCash = 1)";
                    row = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(row != null, "您选择的凭证中有部份未经出纳复核！\n\n请确认后重试！");
                }
                if (SysData.Acsummary)
                {
                    dbHelper.AddParameter("@billnumberid", billid);
                    sql = "SELECT TOP 1 * FROM Ac_Voucher_Bill WHERE BillNumberID=@billnumberid AND ISNULL(Summary,'') = ''";
                    row = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(row != null, "您选择的凭证中有部份摘要为空！\n\n请确认后重试！");
                }

                // flowno is the code used in the specific error messages; the generic failure
                // message looks up the group-prefixed code instead.
                this.Auditing(billid, flowno);
            }
        }

        //记账
        public void Auditing(string billId, string billcode)
        {
            // Calls Gp_Voucher_Auditing for one voucher, with the current user as checker. A zero
            // return value means success, and the operation is then logged. Return codes 818, 703
            // and 704 get their own messages, and any other nonzero code reaches the final
            // CheckError(true, ...), which reports a generic posting failure with the voucher
            // code.
            int result = 0;
            IHashObject trans = new HashObject();

            try
            {
                dbHelper.AddParameter("@BillNumberId", billId);
                dbHelper.AddParameter("@szCheckMan", UserInfo.UserID);
                dbHelper.AddOutputParameter("@szPId", string.Empty);
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_Voucher_Auditing", out trans);
            }
            catch
            {
                throw;
            }

            if (result != 0)
            {
                string szPId = trans["@szPId"] as string; //proc_error_result

                VchUtils.CheckError(result == 818, "单据记账过程中，在进行数据完整性检测时出现问题，请确认后重试！");
                VchUtils.CheckError(result == 703, msg + "账户选择了『会员储值』，实收或实付金额不能为负数！", billcode);
                VchUtils.CheckError(result == 704, msg + "输入的会员卡会员储值余额不够支付，请调整支付方式！", billcode);
                
                VchUtils.CheckError(true, msg + "记账失败，请确认后重试！", getVoucherBillCode(billId));
            }

            // Logging happens only on the success path and uses the same helper, so it runs inside
            // the batch transaction and a rollback also drops the log row.
            currentBillId = billId;
            InsertOperateLog(UserInfo.UserID, "记账");
        }

        /// <summary>
        /// 作废转换凭证反记账
        /// </summary>
        /// <param name="billIDs"></param>
        /// <returns></returns>
        public IHashObject BatchConvertPass(string billIDs)
        {
            // Unposts vouchers with the same transaction and error handling as BatchPass. It
            // differs in that it skips PassVch_Helper.CheckInfo and the line-detail check, and
            // runs AuditingConvertBills.
            VchUtils.CheckError(!Limit.LIMIT_PASS, "您没有单据记账的权限！");
            using (DbHelper localHelper = AppUtils.CreateDbHelper())
            {
                this.dbHelper = localHelper;
                dbHelper.CommandTimeout = 2000;
                paramBase = new ParamBase(dbHelper);
                dbHelper.BeginTransaction();
                try
                {
                    CheckValidateAccount();
                    string[] bills = billIDs.Split(',');
                    CheckBills(bills);
                    AuditingConvertBills(bills);//审核，这是记账中的最重要的操作
                    dbHelper.CommitTransaction();
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherConvertBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// A voucher can be unposted only when it is posted (ifcheck not "f"), not reversed, and in
        /// the period SysData.fperiod; any voucher that breaks a rule stops the whole batch.
        /// </summary>
        private void AuditingConvertBills(string[] billIDs)
        {
            string sql = string.Empty;
            IHashObject row = null;

            foreach (string billid in billIDs)
            {
                sql = "SELECT TOP 1 * FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", billid);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                string flowno = row["flowno"].ToString();
                string ifcheck = row["ifcheck"].ToString();
                string redword = row["redword"].ToString();
                // The cast unboxes directly, so it succeeds only when the column holds an Int32. A
                // DBNull or another numeric type throws InvalidCastException, which is not a check
                // exception and is rethrown by the batch method after rollback.
                int fperiod = (int)row["fperiod"];
                VchUtils.CheckError(ifcheck == "f",string.Format("您选择的凭证中【{0}】没有记账或者已经被反记账！\n\n请确认后重试！",getVoucherBillCode(billid)));
                VchUtils.CheckError(redword != "0", string.Format("您选择的凭证中【{0}】已经被冲销！\n\n请确认后重试！", getVoucherBillCode(billid)));
                VchUtils.CheckError(fperiod != SysData.fperiod, "凭证所在期间与当前期间不一致，不允许凭证反记账或者冲销！\n\n请确认后重试！");
                this.AuditingConvertBill(billid, flowno);
            }
        }

        //反记账
        public void AuditingConvertBill(string billId, string billcode)
        {
            // Runs Gp_Voucher_Auditing_RedWord with @RedWord 0; AuditingRedBill calls the same
            // procedure with 1. Only code 818 has its own message, and any other nonzero code
            // gives the generic unposting failure.
            int result = 0;
            IHashObject trans = new HashObject();

            try
            {
                dbHelper.AddParameter("@BillNumberId", billId);
                dbHelper.AddParameter("@szCheckMan", UserInfo.UserID);
                dbHelper.AddParameter("@RedWord", 0);
                dbHelper.AddOutputParameter("@szPId", string.Empty);
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_Voucher_Auditing_RedWord", out trans);
            }
            catch
            {
                throw;
            }

            if (result != 0)
            {
                string szPId = trans["@szPId"] as string; //proc_error_result

                VchUtils.CheckError(result == 818, "单据记账过程中，在进行数据完整性检测时出现问题，请确认后重试！");
                VchUtils.CheckError(true, msg + "反记账失败，请确认后重试！", getVoucherBillCode(billId));
            }

            currentBillId = billId;
            InsertOperateLog(UserInfo.UserID, "反记账");
        }
        #endregion




        #region 冲销

        /// <summary>
        /// 单据冲销单据
        /// </summary>
        /// <param name="billIDs"></param>
        /// <returns></returns>
        public IHashObject BatchRedPass(string billIDs)
        {
            // Reverses posted vouchers, following the same flow as BatchConvertPass with
            // AuditingRedBills in place of the unposting loop.
            VchUtils.CheckError(!Limit.LIMIT_PASS, "您没有单据记账的权限！");
            using (DbHelper localHelper = AppUtils.CreateDbHelper())
            {
                this.dbHelper = localHelper;
                dbHelper.CommandTimeout = 2000;
                paramBase = new ParamBase(dbHelper);
                dbHelper.BeginTransaction();
                try
                {
                    CheckValidateAccount();
                    string[] bills = billIDs.Split(',');
                    CheckBills(bills);
                    AuditingRedBills(bills);//审核，这是记账中的最重要的操作
                    dbHelper.CommitTransaction();
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherRedPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses the same eligibility rules as the unposting loop (posted, not yet reversed, current
        /// period), then reverses each voucher in turn.
        /// </summary>
        private void AuditingRedBills(string[] billIDs)
        {
            string sql = string.Empty;
            IHashObject row = null;

            foreach (string billid in billIDs)
            {
                sql = "SELECT TOP 1 * FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", billid);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                string flowno = row["flowno"].ToString();
                string ifcheck = row["ifcheck"].ToString();
                string redword = row["redword"].ToString();
                int fperiod = (int)row["fperiod"];
                VchUtils.CheckError(ifcheck == "f", string.Format("您选择的凭证中【{0}】没有记账！\n\n请确认后重试！", getVoucherBillCode(billid)));
                VchUtils.CheckError(redword != "0", string.Format("您选择的凭证中【{0}】已经被冲销！\n\n请确认后重试！", getVoucherBillCode(billid)));
                VchUtils.CheckError(fperiod != SysData.fperiod, "凭证所在期间与当前期间不一致，不允许凭证反记账或者冲销！\n\n请确认后重试！");
                this.AuditingRedBill(billid, flowno);
            }
        }

        //冲销
        public void AuditingRedBill(string billId, string billcode)
        {
            // Same procedure call as AuditingConvertBill but with @RedWord 1; on success it is
            // logged as a reversal.
            int result = 0;
            IHashObject trans = new HashObject();

            try
            {
                dbHelper.AddParameter("@BillNumberId", billId);
                dbHelper.AddParameter("@szCheckMan", UserInfo.UserID);
                dbHelper.AddParameter("@RedWord", 1);
                dbHelper.AddOutputParameter("@szPId", string.Empty);
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_Voucher_Auditing_RedWord", out trans);
            }
            catch
            {
                throw;
            }

            if (result != 0)
            {
                string szPId = trans["@szPId"] as string; //proc_error_result

                VchUtils.CheckError(result == 818, "单据冲销过程中，在进行数据完整性检测时出现问题，请确认后重试！");
                VchUtils.CheckError(true, msg + "冲销失败，请确认后重试！", getVoucherBillCode(billId));
            }

            currentBillId = billId;
            InsertOperateLog(UserInfo.UserID,"冲销");
        }

        #endregion

        private void CheckValidateAccount()
        {
            PassVch_Helper.CheckValidateAccount();
        }

        /// <summary>
        /// Runs ServerInfo.CheckInfo once, then confirms that every ID has an Ac_Voucher row, so a
        /// missing ID aborts the batch before any procedure call.
        /// </summary>
        private void CheckBills(string[] billIDs)
        {
            ServerInfo.CheckInfo();
            foreach (string billid in billIDs)
            {
                string sql = "SELECT TOP 1 1 FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", billid);
                IHashObject row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份不存在！\n\n请确认后重试！");
            }
        }

        /// <summary>
        /// For each voucher line whose account pair has auxiliary check items, requires the line to
        /// carry AscIds that include the assigned item. Example: a line with AscIds
        /// "3:00012,5:00007", whose assist row for item 3 has TypeId "00012", yields the pair
        /// "3:00012", which ListContains finds in the list, so the check passes.
        /// </summary>
        private void CheckBillDetail(string[] billIDs)
        {
            string sql = "";
            foreach (string billid in billIDs)
            {
                sql = "SELECT TOP 1 1 FROM Ac_Voucher WHERE BillNumberID = @billnumberid";
                dbHelper.AddParameter("@billnumberid", billid);
                IHashObject row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份不存在！\n\n请确认后重试！");
                // ISNULL turns a missing AscIds into an empty string and keeps the row, so the
                // loop below reports that line as incomplete.
                sql = @"SELECT DISTINCT ISNULL(B.AscIds,'') AS AscIds,B.ID AS vBId,I.UserCode AS typeName FROM Ac_Voucher_Bill B,Ac_Account_Assist_CheckItems C,Ac_Assist_CheckItems I WHERE B.STypeId = C.STypeId AND B.ATypeId = C.ATypeId AND I.AscIds = C.Ascids AND B.BillNumberId = @billnumberid --AND ISNULL(B.AscIds,'') <> ''";
                dbHelper.AddParameter("@billnumberid", billid);
                System.Data.DataTable dt = dbHelper.ExecuteSQL(sql);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    VchUtils.CheckError(string.IsNullOrEmpty(dr["ascids"].ToString()), string.Format("凭证【{0}】的明细辅助核算信息不完整！\n\n请确认后重试！", getVoucherBillCode(billid)));
                    sql = @"SELECT B.*,CAST(A.AscIds AS VARCHAR(100)) + ':'+b.TypeId AS ascids FROM Ac_Voucher_Bill_Assist_CheckItems B,Ac_Assist_CheckItems A WHERE B.typeName = A.UserCode AND B.vBId = @vbId AND B.typeName = @typeName AND ISNULL(B.TypeId,'')<>''";
                    dbHelper.AddParameter("@vbId", dr["vBiD"]);
                    dbHelper.AddParameter("@typeName", dr["typeName"]);
                    IHashObject o = dbHelper.SelectFirstRow(sql);
                    // Fails when the line has no assist row with a TypeId for this item, or when
                    // the line's AscIds list lacks the "itemAscIds:TypeId" pair built by the
                    // query.
                    VchUtils.CheckError(o == null || !AppUtils.ListContains(dr["ascids"].ToString(), o["ascids"].ToString()), string.Format("凭证【{0}】的明细辅助核算信息不完整！\n\n请确认后重试！", getVoucherBillCode(billid)));
                }
            }
        }

        /// <summary>
        /// Builds the display code from the group's full name, '-' and the flow number; for
        /// example, group "Cash" with FlowNo 12 gives "Cash-12". Returns an empty string when the
        /// voucher or its group row is missing.
        /// </summary>
        private string getVoucherBillCode(string billId)
        {
            string result = string.Empty;
            string sql = @"SELECT TOP 1 G.FullName + '-' + CAST(V.FlowNo AS VARCHAR(100)) AS BillCode 
                                   FROM Ac_Voucher V,Ac_Voucher_Group G WHERE V.VgId = G.VgId AND V.BillNumberId = @billnumberid";
            dbHelper.AddParameter("@billnumberid", billId);
            IHashObject row = dbHelper.SelectFirstRow(sql);
            if (row != null)
            {
                result = row["billcode"].ToString();
            }
            return result;
        }

        /// <summary>
        /// Writes one BillOperateLog row for currentBillId with the database server's time and the
        /// client address of the current HTTP request. Any failure here, including a missing
        /// request context, becomes a plain Exception, which the batch methods rethrow after
        /// rollback rather than returning as a result.
        /// </summary>
        public void InsertOperateLog(string etypeid, string operateType)
        {
            try
            {
                int result;
                string sql = "INSERT INTO BillOperateLog(billnumberid,operatetype,etypeid,OperateTime,ip) values(@billnumberid,@operatetype,@etypeid,GETDATE(),@ip)";
                dbHelper.AddParameter("@billnumberid", currentBillId);
                dbHelper.AddParameter("@operatetype", operateType);
                dbHelper.AddParameter("@etypeid", etypeid);
                dbHelper.AddParameter("@ip", System.Web.HttpContext.Current.Request.UserHostAddress);
                result = dbHelper.ExecuteNonQuerySQL(sql);
            }
            catch
            {
                throw new Exception("操作日志保存失败!");
            }
        }
    }
}
