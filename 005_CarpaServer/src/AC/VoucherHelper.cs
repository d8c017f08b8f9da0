/*
 * Applies batch status operations to accounting vouchers in Ac_Voucher. Each do… method opens a
 * DbHelper into the shared field and starts one transaction. It validates every bill id, calls one
 * stored procedure per id, then commits. Validation covers the whole array before any procedure
 * runs, so a refused voucher leaves the entire batch untouched. The catch rolls back and turns a
 * PassVch_CheckException into its Result, while other exceptions are rethrown. The Check… and
 * action methods read status columns with isnull defaults to empty text and use the helper opened
 * by the caller, so they only work inside a do… call.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.AC
{
    public class VoucherHelper
    {

        /// <summary>
        /// Set by each do… method through its using statement and read by the Check… and action
        /// methods it calls, so all of them share one connection and transaction; outside a do…
        /// call it is null or an already disposed helper.
        /// </summary>
        private DbHelper dbHelper = null;

        /// <summary>
        /// Runs deletion as one unit: CheckDeletedBills checks every id, Deleted then runs one
        /// procedure per id, and the commit happens only if both finish; an empty array commits
        /// nothing and returns the ok result.
        /// </summary>
        public IHashObject doDeletedBills(string[] nbillIds)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                // The timeout and transaction apply to the whole batch, since every check query
                // and every procedure call for all ids run on this one helper.
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    // All ids are checked before any is deleted, so a refusal on the third of five
                    // vouchers leaves the first two in place as well.
                    CheckDeletedBills(nbillIds);
                    Deleted(nbillIds);
                    dbHelper.CommitTransaction();
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    // Rollback comes first for every exception, so a failure partway through the
                    // procedure loop also undoes the vouchers already processed in this call.
                    dbHelper.RollbackTransaction();
                    // A check exception is returned to the caller as its own Result instead of
                    // propagating, and it is logged only when it wraps an inner exception.
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    // Any other exception, including the NullReferenceException that a null id
                    // array raises in the foreach, is rethrown after the rollback.
                    throw;
                }
            }
        }
        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckDeletedBills(string[] billIds)
        {
            string sql;
            IHashObject row;
            foreach (string id in billIds)
            {

                // A voucher is refused when its row is gone, it is posted (ifcheck 't'), it has a
                // recheck id, or it is audited (fchecked '1'); a voided voucher (fchecked '-1')
                // passes these tests.
                sql = @"SELECT 
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                            isnull(markerror,'') markerror,
                                            isnull(fperiod,'') fperiod,
                                            isnull(vouchertype,'') vouchertype,
                                            isnull((select subvalue from sysdata where SubName='FPeriod'),'') nowfperiod
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);
                // The missing-row test comes before the column reads below, which would fail on a
                // null row.
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                VchUtils.CheckError(row["recheckid"].ToString() != "", "您选择的凭证有部份已经复核！\n\n请确认后重试！");
                VchUtils.CheckError(row["fchecked"].ToString() == "1", "您选择的凭证有部份已经审核！\n\n请确认后重试！");


            }
        }
        //删除
        public void Deleted(string[] nbillIds)
        {
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;

                // The parameter is added right before each procedure call, so each
                // Gp_DeletedAcVoucherBill call carries exactly one id; no user id is passed.
                dbHelper.AddParameter("@BillNumberId", id);
                dbHelper.ExecuteNonQueryProcedure("Gp_DeletedAcVoucherBill");
            }
        }

        /// <summary>
        /// Same check-then-act transaction as doDeletedBills, using CheckAuditedBills and Audited.
        /// </summary>
        public IHashObject doAuditedBills(string[] nbillIds)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    CheckAuditedBills(nbillIds);
                    Audited(nbillIds);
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
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// 审核校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckAuditedBills(string[] billIds)
        {
            string sql;
            IHashObject row;
            System.Data.DataTable dataRow;
            System.Data.DataTable dataRow1;

            foreach (string id in billIds)
            {

                // Both settings are read from sysdata inside the loop, once per bill, as
                // single-column tables in which ISNULL turns a null value into empty text.
                sql = "SELECT ISNULL(SubValue,'') FROM sysdata WHERE SubName='acallowthesame'";
                dataRow = dbHelper.ExecuteSQL(sql);

                sql = "SELECT ISNULL(SubValue,'') FROM sysdata WHERE SubName='acnobatchchk'";
                dataRow1 = dbHelper.ExecuteSQL(sql);

                // With acnobatchchk '1', any call with more than one id is refused on the first
                // loop pass before a voucher is read; a single id never trips this test.
                VchUtils.CheckError(dataRow1 != null && dataRow1.Rows.Count > 0 && dataRow1.Rows[0][0] != null && dataRow1.Rows[0][0].ToString() == "1" && billIds.Length > 1, "禁止成批审核凭证！\n\n请确认后重试！");


                sql = @"SELECT TOP 1 
                                            isnull(etypeid,'') etypeid,
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                            isnull(markerror,'') markerror
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                // The tests run in this order, so when several hold, the earliest one listed is
                // the one met first, for example void before posted.
                VchUtils.CheckError(row["fchecked"].ToString() == "-1", "您选择的凭证有部份已经作废！\n\n请确认后重试！");
                VchUtils.CheckError(row["markerror"].ToString() != "", "您选择的凭证中有部份被标记有错误！\n\n请修改后重试！");
                // Unless acallowthesame is exactly '1', a voucher whose etypeid (the maker, per
                // the message) equals the current user is refused; a missing row, null or '0' all
                // count as not allowed, so user U cannot audit a voucher U made.
                VchUtils.CheckError((dataRow == null || dataRow.Rows.Count <= 0 || dataRow.Rows[0][0] == null || dataRow.Rows[0][0].ToString() != "1") && row["etypeid"].ToString() == UserInfo.UserID, "您选择的凭证有部份审核人与制单人为同一人！\n\n请确认后重试！");


                // Only a voucher that is not void, not marked, not posted, not rechecked and not
                // yet audited gets through, so fchecked '0' or empty passes.
                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                VchUtils.CheckError(row["recheckid"].ToString() != "", "您选择的凭证有部份已经复核！\n\n请确认后重试！");
                VchUtils.CheckError(row["fchecked"].ToString() == "1", "您选择的凭证有部份已经审核！\n\n请确认后重试！");


            }
        }
        //审核
        public void Audited(string[] nbillIds)
        {
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;
                // The current user goes into @OpertionId for every bill, so each procedure call
                // receives who performed the audit.
                dbHelper.AddParameter("@BillNumberId", id);
                dbHelper.AddParameter("@OpertionId", UserInfo.UserID);
                dbHelper.ExecuteNonQueryProcedure("Gp_AuditedAcVoucherBill");
            }
        }


        /// <summary>
        /// Reverses audits with the same single-transaction flow, validated by CheckReAuditedBills
        /// and applied by ReAudited.
        /// </summary>
        public IHashObject doReAuditedBills(string[] nbillIds)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    CheckReAuditedBills(nbillIds);
                    ReAudited(nbillIds);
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
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// 反审核校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckReAuditedBills(string[] billIds)
        {
            string sql;
            IHashObject row;


            foreach (string id in billIds)
            {

                sql = @"SELECT TOP 1 
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                            isnull(markerror,'') markerror,
                                            isnull(auditid,'') auditid
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                VchUtils.CheckError(row["fchecked"].ToString() == "-1", "您选择的凭证有部份已经作废！\n\n请确认后重试！");
                VchUtils.CheckError(row["markerror"].ToString() != "", "您选择的凭证中有部份被标记有错误！\n\n请修改后重试！");

                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                VchUtils.CheckError(row["recheckid"].ToString() != "", "您选择的凭证有部份已经复核！\n\n请确认后重试！");
                // Here fchecked '0' is refused instead of '1', so a voucher must already be
                // audited to pass.
                VchUtils.CheckError(row["fchecked"].ToString() == "0", "您选择的凭证有部份未审核！\n\n请确认后重试！");
                // Only the user recorded in auditid may reverse the audit: if user A audited, user
                // B's request is refused even when every other test passes.
                VchUtils.CheckError(row["auditid"].ToString() != UserInfo.UserID, "审核人与反审核人必须为同一人！\n\n请确认后重试！");

            }
        }

        //反审核
        public void ReAudited(string[] nbillIds)
        {
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;
                dbHelper.AddParameter("@BillNumberId", id);
                dbHelper.AddParameter("@OpertionId", UserInfo.UserID);
                dbHelper.ExecuteNonQueryProcedure("Gp_ReAuditedAcVoucherBill");
            }
        }


        /// <summary>
        /// Rechecks vouchers in one transaction: CheckedBills validates every id, then Checked runs
        /// the procedure for each.
        /// </summary>
        public IHashObject doCheckedBills(string[] nbillIds)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    CheckedBills(nbillIds);
                    Checked(nbillIds);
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
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// 复核校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckedBills(string[] billIds)
        {
            string sql;
            IHashObject row;
            DataRow dataRow;
            foreach (string id in billIds)
            {

                sql = "SELECT ISNULL(SubValue,'') FROM sysdata WHERE SubName='acvhrchk'";
                // The acvhrchk setting is read per bill; the code treats a null row as the setting
                // being off when deciding below whether a prior audit is needed.
                dataRow = dbHelper.ExecuteFirstRowSQL(sql);


                sql = @"SELECT TOP 1 
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                            isnull(markerror,'') markerror,
                                            isnull(auditid,'') auditid
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                VchUtils.CheckError(row["fchecked"].ToString() == "-1", "您选择的凭证有部份已经作废！\n\n请确认后重试！");
                VchUtils.CheckError(row["markerror"].ToString() != "", "您选择的凭证中有部份被标记有错误！\n\n请修改后重试！");

                // With acvhrchk '1', an unaudited voucher (fchecked '0') is refused; with any
                // other value or no row, an unaudited voucher can be rechecked directly.
                if (dataRow != null && dataRow[0].ToString() == "1")
                    VchUtils.CheckError(row["fchecked"].ToString() == "0", "您选择的凭证有部份未审核！\n\n请确认后重试！");
                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                // A non-empty recheckid means the voucher already carries a recheck, which blocks
                // a second one.
                VchUtils.CheckError(row["recheckid"].ToString() != "", "您选择的凭证有部份已经复核！\n\n请确认后重试！");


            }
        }
        //复核
        public void Checked(string[] nbillIds)
        {
            // The user id is read once before the loop and passed as @OpertionId for every bill in
            // the batch.
            string checkId = UserInfo.UserID;
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;

                dbHelper.AddParameter("@BillNumberId", id);
                dbHelper.AddParameter("@OpertionId", checkId);

                dbHelper.ExecuteNonQueryProcedure("Gp_CheckedAcVoucherBill");
            }
        }

        /// <summary>
        /// Reverses rechecks using CheckReCheckedBills and ReChecked in the same single
        /// transaction.
        /// </summary>
        public IHashObject doReCheckedBills(string[] nbillIds)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    CheckReCheckedBills(nbillIds);
                    ReChecked(nbillIds);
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
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// 反复核校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckReCheckedBills(string[] billIds)
        {
            string sql;
            IHashObject row;
            DataRow dataRow;
            foreach (string id in billIds)
            {

                sql = "SELECT ISNULL(SubValue,'') FROM sysdata WHERE SubName='acvhrchk'";
                dataRow = dbHelper.ExecuteFirstRowSQL(sql);


                sql = @"SELECT TOP 1 
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                            isnull(markerror,'') markerror
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");

                VchUtils.CheckError(row["markerror"].ToString() != "", "您选择的凭证中有部份被标记有错误！\n\n请修改后重试！");

                VchUtils.CheckError(row["fchecked"].ToString() == "-1", "您选择的凭证有部份已经作废！\n\n请确认后重试！");

                // Same acvhrchk rule as CheckedBills: with '1', an unaudited voucher cannot have
                // its recheck reversed either.
                if (dataRow != null && dataRow[0].ToString() == "1")
                    VchUtils.CheckError(row["fchecked"].ToString() == "0", "您选择的凭证有部份未审核！\n\n请确认后重试！");
                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                // The empty-recheckid test precedes the same-person test, so a voucher that was
                // never rechecked meets that test first; after it, only the user stored in
                // recheckid may reverse the recheck.
                VchUtils.CheckError(row["recheckid"].ToString() == "", "您选择的凭证有部份未复核！\n\n请确认后重试！");
                VchUtils.CheckError(row["recheckid"].ToString() != UserInfo.UserID, "复核人与反复核人必须为同一人！\n\n请确认后重试！");

            }
        }
        //反复核
        public void ReChecked(string[] nbillIds)
        {
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;

                dbHelper.AddParameter("@BillNumberId", id);
                dbHelper.AddParameter("@OpertionId", UserInfo.UserID);

                dbHelper.ExecuteNonQueryProcedure("Gp_ReCheckedAcVoucherBill");
            }
        }

        /// <summary>
        /// Voids vouchers in one transaction, validated by CheckCanceledBills and applied by
        /// Canceled.
        /// </summary>
        public IHashObject doCanceledBills(string[] nbillIds)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    CheckCanceledBills(nbillIds);
                    Canceled(nbillIds);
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
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// 作废校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckCanceledBills(string[] billIds)
        {
            string sql;
            IHashObject row;
            foreach (string id in billIds)
            {

                sql = @"SELECT TOP 1 
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                            isnull(vouchertype,'') vouchertype
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");
                // A voucher with vouchertype '3', which the message calls a business-system
                // voucher, is refused whatever its status.
                VchUtils.CheckError(row["vouchertype"].ToString() == "3", "您选择的凭证有部份为业务系统凭证！\n\n请确认后重试！");
                VchUtils.CheckError(row["fchecked"].ToString() == "-1", "您选择的凭证有部份已经作废！\n\n请确认后重试！");


                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                VchUtils.CheckError(row["recheckid"].ToString() != "", "您选择的凭证有部份已经复核！\n\n请确认后重试！");
                // Together these tests leave only vouchers that are not void, posted, rechecked or
                // audited, so an audited voucher must have its audit reversed before it can be
                // voided.
                VchUtils.CheckError(row["fchecked"].ToString() == "1", "您选择的凭证有部份已经审核！\n\n请确认后重试！");


            }
        }


        public void Canceled(string[] nbillIds)
        {
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;
                dbHelper.AddParameter("@BillNumberId", id);
                // Only the bill id reaches the procedure; unlike Audited, no user id is passed.
                dbHelper.ExecuteNonQueryProcedure("Gp_CanceledAcVoucherBill");
            }
        }


        /// <summary>
        /// Restores voided vouchers using CheckReCanceledBills and ReCanceled in one transaction.
        /// </summary>
        public IHashObject doReCanceledBills(string[] nbillIds)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    CheckReCanceledBills(nbillIds);
                    ReCanceled(nbillIds);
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
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// 反作废校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckReCanceledBills(string[] billIds)
        {
            string sql;
            IHashObject row;
            foreach (string id in billIds)
            {

                sql = @"SELECT TOP 1 
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                             isnull(fperiod,'') fperiod
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");
                // The voucher's fperiod, read as an int, must equal SysData.fperiod: a voucher
                // from period 3 is refused while SysData.fperiod is 4.
                VchUtils.CheckError(SysData.fperiod != row.GetValue<int>("fperiod"), "您选择的凭证有部份所在期间与当前期间不一致，不允许反作废\n\n请确认！");

                // Only voided vouchers (fchecked '-1') pass; '0', '1' or empty are refused.
                VchUtils.CheckError(row["fchecked"].ToString() != "-1", "您选择的凭证有部份未作废！\n\n请确认后重试！");


                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                VchUtils.CheckError(row["recheckid"].ToString() != "", "您选择的凭证有部份已经复核！\n\n请确认后重试！");


            }
        }


        public void ReCanceled(string[] nbillIds)
        {
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;
                dbHelper.AddParameter("@BillNumberId", id);
                // As with Canceled, only the bill id is passed to the procedure.
                dbHelper.ExecuteNonQueryProcedure("Gp_ReCanceledAcVoucherBill");
            }
        }


        /// <summary>
        /// Validates every id with CheckBills, then passes the markError value for each voucher to
        /// Gp_MarkErrorAcVoucherBill, all in one transaction.
        /// </summary>
        public IHashObject doMarkErrorBills(string[] nbillIds, string markError)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.CommandTimeout = 2000;
                dbHelper.BeginTransaction();
                try
                {
                    CheckBills(nbillIds);
                    MarkError(nbillIds, markError);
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
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// 标记错误校验
        /// </summary>
        /// <param name="billIds"></param>
        public void CheckBills(string[] billIds)
        {
            string sql, sql1;
            IHashObject row;
            IHashObjectList row1;

            foreach (string id in billIds)
            {
                sql = @"SELECT 
	                                        isnull(fchecked,'') fchecked,
	                                        isnull(recheckid,'') recheckid,
	                                        isnull(ifcheck,'') ifcheck,
                                            isnull(vouchertype,'') vouchertype
                            FROM Ac_Voucher WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", id);
                row = dbHelper.SelectFirstRow(sql);

                // Tests whether any goods bill linked to this voucher through
                // Ac_GoodsBill_VoucherBill has a BillDate before the StartDate of the MonthProc
                // row selected by MonthNo; TOP 1 1 only checks existence.
                sql1 = @"SELECT TOP 1 1 
                            FROM Ac_GoodsBill_VoucherBill ac
                            INNER JOIN BillIndex bill ON bill.BillNumberId=ac.GoodsBillId
                            WHERE 
	                            AC.VourchBillId=@billnumberid AND
	                            bill.BillDate<(select StartDate FROM MonthProc WHERE MonthNo='本期')";
                // The id is added once for each of the two queries that need it.
                dbHelper.AddParameter("@billnumberid", id);
                row1 = dbHelper.Select(sql1);
                // Refuses only when such an earlier linked bill exists and the voucher is type
                // '3'; a linked bill on another voucher type does not trigger it, and an empty
                // result lets the voucher through this test.
                VchUtils.CheckError(row1 != null && row1.Count > 0 && row["vouchertype"].ToString() == "3", "您选择的凭证有部份业务数据在业务系统已经月结!\n\n请确认后重试！");

                VchUtils.CheckError(row == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");
                VchUtils.CheckError(row["fchecked"].ToString() == "-1", "您选择的凭证有部份已经作废！\n\n请确认后重试！");
                VchUtils.CheckError(row["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                VchUtils.CheckError(row["recheckid"].ToString() != "", "您选择的凭证有部份已经复核！\n\n请确认后重试！");
                VchUtils.CheckError(row["fchecked"].ToString() == "1", "您选择的凭证有部份已经审核！\n\n请确认后重试！");

            }
        }

        //标记/去除错误
        public void MarkError(string[] nbillIds, string markError)
        {
            string id;
            foreach (string nbillId in nbillIds)
            {
                id = nbillId;
                dbHelper.AddParameter("@BillNumberId", id);
                // The same markError text goes to every voucher in the batch, each paired with its
                // own @BillNumberId.
                dbHelper.AddParameter("@MarkError", markError);
                dbHelper.ExecuteNonQueryProcedure("Gp_MarkErrorAcVoucherBill");
            }
        }

    }
}
