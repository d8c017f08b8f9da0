/*
 * Posts (saves) a bill passed in as a hash object, and provides static helpers that submit a saved
 * bill for audit or withdraw it. Pass checks the ModifyAuditBill flag and takes one of two paths.
 * Each path converts the hash into a Bill, builds a PassVch_Helper around a fresh DbHelper, and
 * runs a currency check outside any transaction. It then runs the validation, calculation and save
 * steps inside a single transaction and commits or rolls back according to what the steps raise.
 * The steps share state through the protected fields, which each call reassigns. Subclasses plug
 * in through the virtual hooks and must implement BillDetailSave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Common;
using CarpaServer.Vch.NewVch.Utils;
using CarpaServer.IMServer;
using CarpaServer.Common;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    /// <summary>
    /// Base class for bill posting; one instance keeps the per-call bill, helper and connection in
    /// fields, so it handles one Pass at a time.
    /// </summary>
    public abstract class PassVch
    {
        /// <summary>
        /// Assigned by the using statement in each posting path and disposed when that path
        /// returns, so Auditing and any override of BillDetailSaveDT may use it only while Pass is
        /// running.
        /// </summary>
        protected Galbenia.Web.Script.DbHelper dbHelper;
        
        /// <summary>
        /// Rebuilt on every call from the current dbHelper and bill; most checks and all writes go
        /// through it.
        /// </summary>
        protected PassVch_Helper utils = null;
        /// <summary>
        /// Created after the member-card currency check and before the transaction opens;
        /// CheckComment reads AutoCreateResume from it.
        /// </summary>
        protected ParamBase paramBase = null;
        protected Bill bill = null;
        /// <summary>
        /// Raw input hash kept for the whole call so Save can hand it to CustomColumnsSave after
        /// the typed Bill has been built.
        /// </summary>
        protected IHashObject temphashBill = null;
        /// <summary>
        /// Abstract hook that every concrete posting class must implement.
        /// </summary>
        protected abstract void BillDetailSave();

        /// <summary>
        /// 过账单据
        /// </summary>
        /// <param name="hashBill"></param>
        /// <returns>返回<code>IHashObjectList</code></returns>
        public IHashObjectList Pass(IHashObject hashBill)
        {
            // A missing key reads as 0, so bills without the flag take the normal posting path.
            int ModifyAuditBill = hashBill.GetValue("ModifyAuditBill", 0);

            // Stored before dispatch because Save, deep inside either path, needs the original
            // hash.
            temphashBill = hashBill;
            if (ModifyAuditBill == 1)
                return PassAuditBill(hashBill);
            else
                return PassNormalBill(hashBill);

        }

        private IHashObjectList PassAuditBill(IHashObject hashBill)
        {
            // The using block assigns the shared field and disposes it on every exit, including
            // the early return from the catch block.
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                bill = Convert2Class(hashBill);
                utils = new PassVch_Helper(dbHelper, bill);
                // Runs before VipCardIsSysBaseAccount, which walks bill.MultAtype.
                utils.ConvertAtype(hashBill, bill);

                // Rejects the bill when a member-storage account appears and the bill currency id
                // differs from the system base currency id; this runs before any transaction
                // exists.
                VchUtils.CheckError(VipCardIsSysBaseAccount(dbHelper, bill), @"当前账户中存在会员卡，但单据选择币种并不是本位币！");

                // Must be handed to utils before the transaction, because the helper's checks and
                // CheckComment read it.
                paramBase = new ParamBase(dbHelper);
                utils.paramBase = paramBase;


                // The flag is copied onto the bill because NeedAuditing and the promote-price step
                // read bill.ModifyAuditBill rather than the hash.
                int ModifyAuditBill = hashBill.GetValue("ModifyAuditBill", 0);
                bill.ModifyAuditBill = ModifyAuditBill;

                // Every step from the initial-bill check through ModifyAuditingOldBill runs in
                // this one transaction.
                dbHelper.BeginTransaction();
                try
                {
                    utils.CheckIsiniBill();
                    // The accounting-period check applies only when flag is 1.
                    if (bill.flag == 1)
                    {
                        utils.CheckPeriod();
                    }

                    //发起审核流程的单据。过账。
                    utils.IsCanModifyAuditBill();

                    //判断如果是新开单据，判断如果单据编号已被使用提示错误信息
                    utils.CheckNewBillSerial();
                    // The old-bill checks and ModifyDealOldBill run before any new data is
                    // validated or written, so the old bill is dealt with first.
                    utils.CheckOldBill();
                    //修改简易修改时处理原有单据数据
                    utils.ModifyDealOldBill();

                    // Same core chain as the normal path, but this path runs the initial-bill and
                    // period checks first, and it has no licence check and no Auditing call.
                    CheckValidateAccount();
                    CheckBillIndex();
                    ProcessRound();
                    CheckDetails();
                    utils.BillIndexCalc();
                    CheckBillEnd();
                    Save();

                    //单据修改完成 修改原单据状态
                    utils.ModifyAuditingOldBill();

                    // The guard avoids committing when no transaction is active.
                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();

                    return utils.CreateResultList(utils.CreateOkResult());
                }
                catch (Exception ex)
                {
                    // Check failures carry a result object that is returned to the caller instead
                    // of being rethrown.
                    if (ex is PassVch_CheckException)
                    {
                        IHashObject o = ((PassVch_CheckException)ex).Result;
                        // An "auditingconfirm" result commits the work done so far, whereas every
                        // other check result rolls it back.
                        if ((string)o["type"] == "auditingconfirm")
                        {
                            if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();
                        }
                        else
                        {
                            if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                        }

                        // Logs only failures that wrap an underlying exception; plain validation
                        // results are returned without logging.
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("Pass Error", ex);
                        }
                        return utils.CreateResultList(o);
                    }
                    else
                    {
                        if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                        // Any other exception rolls back and is rethrown with its original stack
                        // trace.
                        throw;
                    }

                }
            }
        }

        private IHashObjectList PassNormalBill(IHashObject hashBill)
        {
            // Timing laps are keyed by the current user id; every StartLap below has a matching
            // StopLap of the same name, apart from the whole-method lap when an exception leaves
            // early.
            StopWatchLog sw = StopWatchLog.GetStopWatch(UserInfo.UserID);

            sw.StartLap("PassNormalBill()");

            using (dbHelper = AppUtils.CreateDbHelper())
            {
                sw.StartLap("PassNormalBill().Convert2Class()");
                bill = Convert2Class(hashBill);
                sw.StopLap("PassNormalBill().Convert2Class()");
                utils = new PassVch_Helper(dbHelper, bill);

                sw.StartLap("PassNormalBill().ConvertAtype()");
                utils.ConvertAtype(hashBill, bill);
                sw.StopLap("PassNormalBill().ConvertAtype()");

                ////*是否含有会员账户且会可收账户非本位币
                sw.StartLap("PassNormalBill().VipCardIsSysBaseAccount()");
                VchUtils.CheckError(VipCardIsSysBaseAccount(dbHelper, bill), @"当前账户中存在会员卡，但单据币种并不是本位币！");
                sw.StopLap("PassNormalBill().VipCardIsSysBaseAccount()");

                sw.StartLap("PassNormalBill().ParamBase()");
                paramBase = new ParamBase(dbHelper);
                utils.paramBase = paramBase;
                sw.StopLap("PassNormalBill().ParamBase()");

                // Unlike the audit path, the account, bill-index and rounding steps run before the
                // initial-bill check, and the period check runs after the licence check.
                dbHelper.BeginTransaction();
                try
                {
                    sw.StartLap("PassNormalBill().CheckValidateAccount()");
                    CheckValidateAccount();
                    sw.StopLap("PassNormalBill().CheckValidateAccount()");

                    sw.StartLap("PassNormalBill().CheckBillIndex()");
                    CheckBillIndex();
                    sw.StopLap("PassNormalBill().CheckBillIndex()");

                    // Rounding runs before CheckDetails and BillIndexCalc, so those steps see
                    // values already cut to 4 or 2 decimals.
                    ProcessRound();

                    //判断是否初始化单据
                    sw.StartLap("PassNormalBill().CheckIsiniBill()");
                    utils.CheckIsiniBill();
                    sw.StopLap("PassNormalBill().CheckIsiniBill()");

                    sw.StartLap("PassNormalBill().CheckDetails()");
                    CheckDetails();
                    sw.StopLap("PassNormalBill().CheckDetails()");

                    sw.StartLap("PassNormalBill().BillIndexCalc()");
                    utils.BillIndexCalc();
                    sw.StopLap("PassNormalBill().BillIndexCalc()");

                    sw.StartLap("PassNormalBill().CheckBillEnd()");
                    CheckBillEnd();
                    sw.StopLap("PassNormalBill().CheckBillEnd()");

                    sw.StartLap("PassNormalBill().CheckLicence()");
                    //保存时检查是否超出许可控制
                    int[] bills = new int[] { 11, 45, 160, 139, 140, 142, 141, 34, 6, 161, 126, 144, 146, 145, 21, 187, 188, 9,
                                             14, 16, 202, 201, 166, 167, 168, 170, 172, 116, 115, 128, 129, 4, 189, 66, 190, 148,
                                             150, 149, 151, 36, 158, 77, 93, 5, 10, 84, 85, 78, 57, 205, 159, 181, 183, 305 };

                    bool flag = false;
                    foreach (int item in bills)
                    {
                        if (bill.billtype == item)
                        {
                            flag = true;
                            break;
                        }
                    }

                    // The licence check runs only when the bill is being posted (flag 1), its type
                    // is in the list and SysData.postingparameter is 0.
                    if (bill.flag == 1 && flag != false && SysData.postingparameter == 0)
                    {
                        CheckLicence();
                    }
                    sw.StopLap("PassNormalBill().CheckLicence()");

                    sw.StartLap("PassNormalBill().CheckPeriod()");
                    // 单据过账时检查当前月份
                    if (bill.flag == 1)
                    {
                        utils.CheckPeriod();
                    }
                    sw.StopLap("PassNormalBill().CheckPeriod()");

                    sw.StartLap("PassNormalBill().Save()");
                    Save();
                    sw.StopLap("PassNormalBill().Save()");

                    sw.StartLap("PassNormalBill().Auditing()");
                    // Auditing runs after Save inside the same transaction, so a failure there
                    // undoes the saved bill.
                    Auditing();
                    sw.StopLap("PassNormalBill().Auditing()");

                    // Committed before the promote-price step, so the bill is already saved when
                    // that step runs.
                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();

                    sw.StartLap("PassNormalBill().CheckPromotePrice()");
                    if (bill.ModifyAuditBill != 1)
                    {
                        // Only purchase, commission-send, retail-sale and sale bills get the
                        // promote-price check, and only when they are not an audit modification.
                        if (bill.BillType == BillType.BUY_VCHTYPE ||
                       bill.BillType == BillType.COMMISSION_SALE_SEND_VCHTYPE ||
                       bill.BillType == BillType.RETAILSALE_VCHTYPE ||
                       bill.BillType == BillType.SALE_VCHTYPE)
                        {
                            utils.CheckPromotePrice();
                        }
                    }
                    sw.StopLap("PassNormalBill().CheckPromotePrice()");

                    sw.StopLap("PassNormalBill()");

                    return utils.CreateResultList(utils.CreateOkResult());
                }
                catch (Exception ex)
                {
                    // Marks the timing log so the run is recorded as failed.
                    sw.HasException = true;

                    // Same commit-or-rollback handling as the audit path: "auditingconfirm"
                    // commits, other check results roll back, and anything else is rethrown.
                    if (ex is PassVch_CheckException)
                    {
                        IHashObject o = ((PassVch_CheckException)ex).Result;
                        if ((string)o["type"] == "auditingconfirm")
                        {
                            if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();
                        }
                        else
                        {
                            if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                        }

                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("Pass Error", ex);
                        }

                        return utils.CreateResultList(o);
                    }
                    else
                    {
                        if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                        throw;
                    }
                }
            }
        }
        //对单据所有数据保留指定位数
        private void ProcessRound()
        {
            bool isDiscountAtype = false;

            // A null detail list is skipped rather than treated as an error.
            if (bill.Details != null)
            {
                foreach (Detail detail in bill.Details)
                {
                    detail.qty = Math.Round(detail.qty, 4, MidpointRounding.AwayFromZero);
                    detail.MQty = Math.Round(detail.MQty, 4, MidpointRounding.AwayFromZero);
                    detail.NQty = Math.Round(detail.NQty, 4, MidpointRounding.AwayFromZero);
                    detail.NSalePrice = Math.Round(detail.NSalePrice, 4, MidpointRounding.AwayFromZero);
                    detail.CurMSalePrice = Math.Round(detail.CurMSalePrice, 4, MidpointRounding.AwayFromZero);
                    detail.price = Math.Round(detail.price, 4, MidpointRounding.AwayFromZero);
                    detail.MSalePrice = Math.Round(detail.MSalePrice, 4, MidpointRounding.AwayFromZero);

                    detail.CurMDiscountPrice = Math.Round(detail.CurMDiscountPrice, 4, MidpointRounding.AwayFromZero);
                    detail.NDiscountPrice = Math.Round(detail.NDiscountPrice, 4, MidpointRounding.AwayFromZero);
                    detail.discountprice = Math.Round(detail.discountprice, 4, MidpointRounding.AwayFromZero);
                    detail.MDiscountPrice = Math.Round(detail.MDiscountPrice, 4, MidpointRounding.AwayFromZero);

                    detail.CurMTaxPrice = Math.Round(detail.CurMTaxPrice, 4, MidpointRounding.AwayFromZero);
                    detail.NTaxPrice = Math.Round(detail.NTaxPrice, 4, MidpointRounding.AwayFromZero);
                    detail.taxprice = Math.Round(detail.taxprice, 4, MidpointRounding.AwayFromZero);
                    detail.MTaxPrice = Math.Round(detail.MTaxPrice, 4, MidpointRounding.AwayFromZero);
                    detail.UnitRate = Math.Round(detail.UnitRate, 4, MidpointRounding.AwayFromZero);
                    detail.tax = Math.Round(detail.tax, 4, MidpointRounding.AwayFromZero);
                    detail.discount = Math.Round(detail.discount, 4, MidpointRounding.AwayFromZero);

                    detail.NSaleTotal = Math.Round(detail.NSaleTotal, 2, MidpointRounding.AwayFromZero);
                    detail.total = Math.Round(detail.total, 2, MidpointRounding.AwayFromZero);
                    detail.NTotal = Math.Round(detail.NTotal, 2, MidpointRounding.AwayFromZero);
                    detail.discounttotal = Math.Round(detail.discounttotal, 2, MidpointRounding.AwayFromZero);
                    detail.NTaxMoney = Math.Round(detail.NTaxMoney, 2, MidpointRounding.AwayFromZero);
                    detail.TaxMoney = Math.Round(detail.TaxMoney, 2, MidpointRounding.AwayFromZero);
                    detail.NTaxTotal = Math.Round(detail.NTaxTotal, 2, MidpointRounding.AwayFromZero);
                    detail.taxtotal = Math.Round(detail.taxtotal, 2, MidpointRounding.AwayFromZero);
                }
                isDiscountAtype = false;
            }
            // The second detail list gets exactly the same rounding rules as the first.
            if (bill.Details2 != null)
            {
                foreach (Detail detail in bill.Details2)
                {
                    detail.qty = Math.Round(detail.qty, 4, MidpointRounding.AwayFromZero);
                    detail.MQty = Math.Round(detail.MQty, 4, MidpointRounding.AwayFromZero);
                    detail.NQty = Math.Round(detail.NQty, 4, MidpointRounding.AwayFromZero);
                    detail.NSalePrice = Math.Round(detail.NSalePrice, 4, MidpointRounding.AwayFromZero);
                    detail.CurMSalePrice = Math.Round(detail.CurMSalePrice, 4, MidpointRounding.AwayFromZero);
                    detail.price = Math.Round(detail.price, 4, MidpointRounding.AwayFromZero);
                    detail.MSalePrice = Math.Round(detail.MSalePrice, 4, MidpointRounding.AwayFromZero);

                    detail.CurMDiscountPrice = Math.Round(detail.CurMDiscountPrice, 4, MidpointRounding.AwayFromZero);
                    detail.NDiscountPrice = Math.Round(detail.NDiscountPrice, 4, MidpointRounding.AwayFromZero);
                    detail.discountprice = Math.Round(detail.discountprice, 4, MidpointRounding.AwayFromZero);
                    detail.MDiscountPrice = Math.Round(detail.MDiscountPrice, 4, MidpointRounding.AwayFromZero);

                    detail.CurMTaxPrice = Math.Round(detail.CurMTaxPrice, 4, MidpointRounding.AwayFromZero);
                    detail.NTaxPrice = Math.Round(detail.NTaxPrice, 4, MidpointRounding.AwayFromZero);
                    detail.taxprice = Math.Round(detail.taxprice, 4, MidpointRounding.AwayFromZero);
                    detail.MTaxPrice = Math.Round(detail.MTaxPrice, 4, MidpointRounding.AwayFromZero);
                    detail.UnitRate = Math.Round(detail.UnitRate, 4, MidpointRounding.AwayFromZero);
                    detail.tax = Math.Round(detail.tax, 4, MidpointRounding.AwayFromZero);
                    detail.discount = Math.Round(detail.discount, 4, MidpointRounding.AwayFromZero);

                    detail.NSaleTotal = Math.Round(detail.NSaleTotal, 2, MidpointRounding.AwayFromZero);
                    detail.total = Math.Round(detail.total, 2, MidpointRounding.AwayFromZero);
                    detail.NTotal = Math.Round(detail.NTotal, 2, MidpointRounding.AwayFromZero);
                    detail.discounttotal = Math.Round(detail.discounttotal, 2, MidpointRounding.AwayFromZero);
                    detail.NTaxMoney = Math.Round(detail.NTaxMoney, 2, MidpointRounding.AwayFromZero);
                    detail.TaxMoney = Math.Round(detail.TaxMoney, 2, MidpointRounding.AwayFromZero);
                    detail.NTaxTotal = Math.Round(detail.NTaxTotal, 2, MidpointRounding.AwayFromZero);
                    detail.taxtotal = Math.Round(detail.taxtotal, 2, MidpointRounding.AwayFromZero);
                }
                isDiscountAtype = false;
            }

        }

        /// <summary>
        /// 单据保存提交审核 错误信息处理
        /// </summary>
        /// <param name="ifConfirm">true=提交审核 false=撤回</param>
        /// <param name="billIndexType">true=单据2.0 false=单据1.0</param>
        /// <param name="billNumberId">单据ID</param>
        public static void IfBillAuditing(Boolean ifConfirm, int billIndexType, int billNumberId)
        {
            // With ifConfirm true, submits the bill through GP_AddDataToAuditingBill and may
            // notify the auditors; with it false, clears IfAudit on the index row instead.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string temp = string.Empty;
                if (ifConfirm)
                {
                    // Ids 0 and -1 are skipped silently, with no submission and no error.
                    if (billNumberId != 0 && billNumberId != -1)
                    {
                        int result = 0;
                        try
                        {
                            //单据提交审核
                            db.AddParameter("@BillNumberId", billNumberId);
                            db.AddParameter("@BillIndexType", billIndexType);
                            db.AddParameter("@OperatorETypeID", UserInfo.UserID);
                            // The procedure's return value decides the outcome checked below: -2
                            // means already submitted, and any other non-zero value means the
                            // submission failed.
                            result = db.ExecuteReturnValueProcedure("GP_AddDataToAuditingBill");
                            //获取到审核人名字后发送提示信息
                            if (Convert.ToBoolean(AppUtils.GetWebConfigKeyValue("IMSwitch")) && UserConfig.isAuditingMessage && Limit.LIMIT_ONLINE_INFO)
                            {
                                IHashObject hoBill = GetBillInfo(billIndexType, billNumberId);
                                SendBillAuditing(billNumberId, billIndexType.ToString(), string.Format("你有一张单据编号为{0}的{1}需要审核，请确认！", hoBill["billcode"], hoBill["billname"]), Convert.ToInt32(hoBill["billtype"]));
                            }
                        }
                        catch (Exception ex)
                        {

                            // A lost-session message is reported as a notification failure before
                            // the general submission-failure report.
                            if (ex.Message == "会话已丢失，请重新登录！")
                                VchUtils.CheckError(true, ex, "该单据发送提示信息失败！");
                            VchUtils.CheckError(true, ex, "该单据提交审核失败！");
                        }
                        // -2 is tested first so it gets its own message, because it would also
                        // satisfy the non-zero check on the next line.
                        VchUtils.CheckError(result == -2, "该单据已经提交审核，不能重复提交，请确认后重试！");
                        VchUtils.CheckError(result != 0, "该单据提交审核失败！请确认后重试！");
                    }
                }
                else
                {
                    // Index type 0 writes to OrderIndex; any other value writes to BillIndex.
                    if (billIndexType == 0)//单据2.0
                    {
                        db.AddParameter("@billnumberid", billNumberId);
                        db.ExecuteNonQuerySQL("UPDATE OrderIndex SET IfAudit=0 WHERE BillNumberId=@billnumberid");
                    }
                    else//单据1.0
                    {
                        db.AddParameter("@billnumberid", billNumberId);
                        // On BillIndex, IfAudit is cleared only when the row's billtype is 184;
                        // other types are left unchanged.
                        db.ExecuteNonQuerySQL(
                        @"IF (SELECT billtype FROM BillIndex WHERE BillNumberId=@billnumberid) = 184
	                                                      UPDATE billindex SET IfAudit=0 WHERE BillNumberId=@billnumberid
                                                    ");
                    }
                }
            }
        }
        /// <summary>
        /// 发送单据提交审核提示信息
        /// </summary>
        private static void SendBillAuditing(int BillAuditingId, string BillIndexType, string message, int billtype)
        {

            // Recipients come from the auditor query with step -1 and are used as a plain list for
            // the multi-send.
            IList list = GetBillAuditingEtype(-1, BillAuditingId, BillIndexType) as IList;
            //发信息
            HashObject messageHashObject = new HashObject();
            messageHashObject["title"] = "你有新的待审核单据";
            messageHashObject["content"] = message;
            messageHashObject["typeid"] = "10";
            // Only billtype 57 with a ktypeid of "00000" gets "00000" as the message billcode;
            // every other bill sends an empty code.
            if (billtype == 57 && IsBillAllKtype(billtype, BillAuditingId))
                messageHashObject["billcode"] = "00000";
            else
                messageHashObject["billcode"] = "";
            messageHashObject["billtype"] = billtype;
            messageHashObject["senderid"] = UserInfo.UserID;
            messageHashObject["sendername"] = UserInfo.UserName;
            messageHashObject["messagetype"] = (int)CarpaServer.Common.IMType.MessageBox;
            messageHashObject["senderip"] = string.Empty;
            messageHashObject["receiverip"] = string.Empty;
            // The connection string travels in the message so the sending server can reach the
            // same database.
            messageHashObject["constring"] = AppUtils.ConnectionString;
            IMNoSocketServer IMNServer = new IMNoSocketServer();
            IMNServer.SendMultMessage(list, messageHashObject);

        }

        /// <summary>
        /// 单据提交审核接收人
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetBillAuditingEtype(int AuditingStep, int BillAuditingId, string BillIndexType)
        {

            // Packs the three arguments into a hash that the Web_QueryAuditingEtype procedure
            // reads.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {

                IHashObject hashBill = new HashObject();
                hashBill["BillAuditingId"] = BillAuditingId;
                hashBill["BillIndexType"] = BillIndexType;
                hashBill["AuditingStep"] = AuditingStep;
                IHashObjectList etypeList = db.ProcedureSelect("Web_QueryAuditingEtype", hashBill);
                return etypeList;
            }
        }
        public static bool IsBillAllKtype(int inBilltype, int BillAuditingId)
        {
            // Reads ktypeid from BillIndex for this bill type and id, and returns true only when
            // it equals the literal "00000".
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@inBilltype", inBilltype);
                dbHelper.AddParameter("@BillAuditingId", BillAuditingId);
                IHashObject AIHash = dbHelper.SelectFirstRow(@"SELECT ktypeid FROM dbo.BillIndex
                                                                      WHERE BillType=@inBilltype AND BillNumberId = @BillAuditingId");
                if (AIHash["ktypeid"].ToString() == "00000")
                    return true;
                return false;
            }
        }
        public static string GetBillName(int Billtype)
        {
            // Looks up the display name for a bill type in the BillName table.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Billtype", Billtype);
                IHashObject AIHash = dbHelper.SelectFirstRow("SELECT BillName FROM dbo.BillName WHERE Billtype=@Billtype");
                return AIHash["billname"].ToString();
            }
        }
        public static IHashObject GetBillInfo(int billIndexType, int billNumberId)
        {
            // The table name comes from one of two fixed literals, and only the bill id is passed
            // as a parameter; the returned billcode, billname and billtype feed the audit
            // notification text.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string tableName = "";
                if (billIndexType == 0)
                    tableName = "orderindex";
                else
                    tableName = "billindex";
                dbHelper.AddParameter("@billNumberId", billNumberId);
                return dbHelper.SelectFirstRow("SELECT billcode,BillName,a.billtype FROM " + tableName + " A INNER JOIN BillName b ON a.Billtype = b.Billtype WHERE A.BillNumberId=@billNumberId");
            }
        }

        /// <summary>
        /// Default conversion; subclasses override it to build their own Bill shape.
        /// </summary>
        protected virtual Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2Class(hashBill);
        }

        /// <summary>
        /// Empty by default; Save calls it between SaveMultAtype and CustomColumnsSave, so
        /// overrides that write detail rows run inside the posting transaction.
        /// </summary>
        protected virtual void BillDetailSaveDT()
        {

        }

        /// <summary>
        /// The listed bill types may be saved with no detail rows, while every other type needs at
        /// least one.
        /// </summary>
        protected virtual void CheckDetails()
        {
            if (BillType.QP_INVOICE_SALE_VCHTYPE != bill.BillType &&
               BillType.QP_WX_QUICKREPAIR_VCHTYPE != bill.BillType &&
               BillType.QP_WX_EVALUATION_VCHTYPE != bill.BillType &&
               BillType.QP_INSURANCEBILL_VCHTYPE != bill.BillType &&
               BillType.QP_SUCCOR_VCHTYPE != bill.BillType && //增开救援车单处理
               BillType.QP_RECEPTIONREG_VCHTYPE != bill.BillType && //增开总客户接待登记处理
               BillType.QP_ThreePacketsBill_VCHTYPE != bill.BillType)//增开总客户三包信息处理
            {
                VchUtils.CheckError(bill.Details.Count == 0, "单据表格中没有数据需要保存！");
            }
            IList<AtypeDetail> atypes = bill.MultAtype;
            // Sets IsUseVipCz as soon as a member-storage account is found; the method never sets
            // it back to false.
            foreach (AtypeDetail item in atypes)
            {
                if (item.nid == AccountStr.MemberStorage)
                {
                    bill.IsUseVipCz = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing unless the audit system is enabled, and it opens its own DbHelper, separate
        /// from the posting transaction.
        /// </summary>
        protected virtual void CheckLicence()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //检查是否启用审核
                if (SysData.isuseacsystem)
                {
                    IHashObjectList hItem;
                    //常规审核
                    if (SysData.template == 0)
                    {
                        dbHelper.AddParameter("@billtype", bill.billtype);
                        dbHelper.AddParameter("@stypeid", bill.stypeid);
                        hItem = dbHelper.Select("SELECT AtId FROM dbo.Ac_Auditing_Template WHERE IsDefault=1 and BillType=@billtype AND STypeId in( SELECT VerifyID FROM dbo.SType WHERE TypeId=@stypeid)");
                        if (hItem.Count > 0)
                        {
                            bill.atid = hItem[0].GetValue<int>("atid");
                        }
                    }
                    else
                    {
                        dbHelper.AddParameter("@billtype", bill.billtype);
                        dbHelper.AddParameter("@stypeid", bill.stypeid);
                        hItem = dbHelper.Select("SELECT count(*) as count FROM dbo.Ac_Auditing_Template WHERE BillType=@billtype AND STypeId in( SELECT VerifyID FROM dbo.SType WHERE TypeId=@stypeid)");
                        // With other template modes, existing templates lead to the licence
                        // confirmation, tested on atid being 0; otherwise the template-message
                        // check is tested on templatemessage being 0.
                        if (hItem[0].GetValue<int>("count") > 0)
                        {
                            //常规审核
                            VchUtils.CreateLicenceConfirm(bill.atid == 0, 0);
                        }
                        else
                        {
                            //枚举审核
                            VchUtils.CreateAuditingTempLateMessage(bill.templatemessage == 0, 0);
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Default generated comment is empty; subclasses override it to build summary text.
        /// </summary>
        protected virtual string AutoCreateComment()
        {
            return string.Empty;
        }
        /// <summary>
        /// Overridable wrapper so a subclass can replace or extend the helper's bill-index check.
        /// </summary>
        protected virtual void CheckBillIndex()
        {

            utils.CheckBillIndex();
        }

        /// <summary>
        /// The default end check only fills in the comment; an override that does not call it skips
        /// comment generation.
        /// </summary>
        protected virtual void CheckBillEnd()
        {
            CheckComment();
        }
        public void CheckComment()
        {
            // Applies only when the comment is exactly the empty string (a null comment does not
            // match) and AutoCreateResume is on.
            if (bill.comment == string.Empty && paramBase.AutoCreateResume)
            {
                string sql = " SELECT FullName FROM Ac_Currency WHERE Cid=@cid ";
                // For a positive currency id, the currency's full name is loaded into
                // bill.fullname first so AutoCreateComment can use it.
                if (bill.cid > 0)
                {
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        dbHelper.AddParameter("@cid", bill.cid);
                        bill.fullname = dbHelper.ExecuteScalerSQL(sql).ToString();

                    }
                }
                bill.comment = AutoCreateComment();
            }
        }


        /// <summary>
        /// Writes the bill index and pre-price data, then the account rows, the details, the custom
        /// columns and the code seed, and finally the audit table row if one is needed.
        /// </summary>
        protected virtual void Save()
        {
            StopWatchLog sw = StopWatchLog.GetStopWatch(UserInfo.UserID);

            sw.StartLap("Save().BillIndexSave()");
            utils.BillIndexSave();
            utils.SavePrePrice(bill.billnumberid, bill.prepricenum, bill.billtype);//处理预约价格单据
            sw.StopLap("Save().BillIndexSave()");

            sw.StartLap("Save().SaveMultAtype()");
            utils.SaveMultAtype();
            sw.StopLap("Save().SaveMultAtype()");

            sw.StartLap("Save().BillDetailSaveDT()");
            BillDetailSaveDT();
            sw.StopLap("Save().BillDetailSaveDT()");

            sw.StartLap("Save().CustomColumnsSave()");
            utils.CustomColumnsSave(temphashBill);
            sw.StopLap("Save().CustomColumnsSave()");

            sw.StartLap("Save().SaveSeed()");
            // Setting "0" saves the code seed for every bill; setting "2" saves it only for price
            // response and price query bills; any other value saves none.
            if (UserConfig.BillCodeCreateTime == "0")
            {
                utils.SaveSeed();
            }
            if (UserConfig.BillCodeCreateTime == "2" && (bill.BillType == BillType.PRICERESPONSE_VCHTYPE || bill.BillType == BillType.PRICEQUERY_VCHTYPE))
            {
                utils.SaveSeed();
            }
            sw.StopLap("Save().SaveSeed()");

            //门店里面保存就过账的单据不需要更新需要审核单据表BillAuditing
            sw.StartLap("Save().CheckBillNeedAuditing()");
            // The audit-table update depends on NeedAuditing, traced below.
            if (NeedAuditing())
            {
                utils.CheckBillNeedAuditing(true);
            }
            sw.StopLap("Save().CheckBillNeedAuditing()");
        }

        /// <summary>
        /// 单据是否更新需要审核单据表BillAuditing
        /// </summary>
        /// <returns></returns>
        private bool NeedAuditing()
        {
            // Draft bills (isini 1) and reception bills in state 1 or 2 return false; store bills
            // return flag == 1, and all other bills return true unless ModifyAuditBill is 1; for
            // example posbilltype 3 with flag 0 gives false.
            bool result = false;

            //草稿状态的单据不需要更新需要审核单据表BillAuditing
            if (bill.isini == 1)
            {
                return result;
            }

            // ListContains checks the state text against the comma list "1,2".
            if (bill.BillType == BillType.QP_RECEPTIONREG_VCHTYPE && AppUtils.ListContains("1,2", bill.billstate.ToString()))
            {
                return result;
            }

            if (bill.posbilltype != 0)
            {//门店里面保存就过账的单据不更新
                if (bill.flag == 1)
                {
                    result = true;
                }
            }
            else
            {
                if (bill.ModifyAuditBill != 1)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// 审核
        /// </summary>
        protected virtual void Auditing()
        {
            //门店接待登记表：过账
            if (bill.BillType == BillType.QP_RECEPTIONREG_VCHTYPE && bill.flag == 2)
            {
                // For a reception bill with flag 2, a procedure result of 3 or -1 is reported as
                // an error, and any other result is accepted.
                dbHelper.AddParameter("@nBillID", bill.billnumberid);
                int resValue = dbHelper.ExecuteReturnValueProcedure("Gp_ReceptionBill_Deal");
                VchUtils.CheckError(resValue == 3, "系统还没有开账，不能过账！");
                VchUtils.CheckError(resValue == -1, "该单据已进厂！");
            }
            else
            {
                // All other bills use the helper's auditing, running on the same transaction.
                utils.Auditing();
            }
        }
        protected virtual void CheckValidateAccount()
        {
            // Delegates to the static helper check; it is virtual so a subclass can replace it.
            PassVch_Helper.CheckValidateAccount();
        }
        /// <summary>
        /// *是否含有会员账户且会可收账户非本位币
        /// </summary>
        /// <param name="db"></param>
        /// <param name="bill"></param>
        /// <returns></returns>
        protected bool VipCardIsSysBaseAccount(DbHelper db, Bill bill)
        {
            // Runs the helper's info check first, then reads the base currency id, which becomes 0
            // when the row has no cid.
            PassVch_Helper.CheckInfo();
            IHashObject hItem = VoucherBillUtils.GetSysBaseAccountCurrency(db);
            int cid = hItem.GetValue("cid", 0);
            IList<AtypeDetail> atypes = bill.MultAtype;
            // Returns true at the first member-storage account when the bill currency differs from
            // the base one; callers treat true as a reason to reject.
            foreach (AtypeDetail item in atypes)
            {
                if (item.nid == AccountStr.MemberStorage && bill.cid != cid)//非本位币
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 校验错误（VchUtils.CheckError）
        /// </summary>
        protected static void CheckError(bool condition, string err, params object[] args)
        {
            // Thin wrapper so subclasses can call VchUtils.CheckError without qualifying it.
            VchUtils.CheckError(condition, err, args);
        }

        protected static void CheckError(bool condition, Exception innerException, string err, params object[] args)
        {
            // Same wrapper, with an inner exception passed through.
            VchUtils.CheckError(condition, innerException, err, args);
        }

    }
}
