/*
 * Reverses (red-word) or deletes a posted bill inside one database transaction. RedWordBill copies
 * the request into instance fields, then runs the cross-year check, the linked return-bill checks
 * (only while the caller has not confirmed), the linked repair-flow checks, and finally the stored
 * procedure that does the work, followed by an operation-log insert. Every helper shares the one
 * dbHelper and the fields set at the start, so they only work after those fields are filled and
 * while the helper is open. A PassVch_CheckException rolls back and returns its Result, and any
 * other exception rolls back and is rethrown. A type of 1 deletes, any other value reverses, and
 * hintType carries the matching word into every message.
 */
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Vch;
using System;
using System.Data;
using System.Web;

namespace CarpaServer.Vch
{
    public class PassVchRedWord
    {
        private ParamBase paramBase = null;
        private string redReason = null;
        private int type = 0;//0红冲+1删除
        private string hintType = "红冲";//红冲

        /// <summary>
        /// The helper is opened per call in RedWordBill and reused by every private method below.
        /// </summary>
        private DbHelper dbHelper;
        private BillType billType;
        private int billNumberId;
        /// <summary>
        /// When this is true, CheckBackBillRelation is skipped entirely.
        /// </summary>
        private bool ifConfirm;//是否确认红冲

        /// <summary>
        /// 红冲审核
        /// </summary>
        /// <param name="paramObject"></param>
        /// <returns></returns>
        public IHashObject RedWordBill(IHashObject paramObject)
        {
            using (dbHelper = AppUtils.CreateDbHelper())
            {
                // The checks, the procedure call and the log insert all share this transaction, so
                // a failure in any of them, including the log insert, undoes the reversal.
                dbHelper.BeginTransaction();
                try
                {
                    paramBase = new ParamBase(dbHelper);
                    billType = (BillType)paramObject["billtype"];
                    billNumberId = (int)paramObject["billnumberid"];
                    // The direct casts throw if a key is missing or has another type. Such errors
                    // are not check exceptions, so they are rethrown after rollback.
                    ifConfirm = (bool)paramObject["ifconfirm"];
                    redReason = paramObject["redreason"].ToString();
                    type = paramObject.GetValue<int>("type");
                    hintType = type == 1 ? "删除" : "红冲";
                    IsYearBill();
                    // Confirm prompts are raised only on the first pass. When the request is
                    // resent with ifconfirm true, the posted-return errors inside
                    // CheckBackBillRelation are skipped too, but the repair-flow checks still run.
                    if (!ifConfirm)
                        CheckBackBillRelation();
                    CheckWxBillRelation();
                    RedWordAudit();
                    dbHelper.CommitTransaction();
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    if (ex is PassVch_CheckException)
                    {
                        // Check failures that carry an inner exception are logged. Plain
                        // validation failures are returned to the caller without logging.
                        if (ex.InnerException != null)
                            WebUtils.LogError("RedWord Error", ex);
                        return ((PassVch_CheckException)ex).Result;
                    }
                    else
                        throw;
                }
            }
        }

        /// <summary>
        /// 跨年单据不允许红冲
        /// </summary>
        private void IsYearBill()
        {
            string sql = "select ifYearBill from billindex where billnumberid=@billnumberid";
            dbHelper.AddParameter("@billnumberid", billNumberId);
            IHashObject ihash = dbHelper.SelectFirstRow(sql);
            // The check fails only when the row exists and ifyearbill is "1", so a missing
            // billindex row passes.
            VchUtils.CheckError(ihash != null && ihash.GetValue<string>("ifyearbill") == "1", "跨年单据不允许红冲！");
        }

        /// <summary>
        /// 检查维修单相关联单是否被红冲，不允许次操作
        /// </summary>
        private void CheckWxBillRelation()
        {
            // Eleven repair bill types enter this block, but only the JIEJIAN, SEND, CALL, SELF
            // and SENDBACK types have queries. Every other bill type skips everything below.
            if (VchUtils.CheckExists(billType, BillType.WX_CALL_VCHTYPE, BillType.WX_GETBACK_VCHTYPE, BillType.WX_GOTO_VCHTYPE, BillType.WX_IN_VCHTYPE, BillType.WX_JIEJIAN_VCHTYPE, BillType.WX_MOVE_VCHTYPE, BillType.WX_OUT_VCHTYPE, BillType.WX_REPLACE_VCHTYPE, BillType.WX_SELF_VCHTYPE, BillType.WX_SEND_VCHTYPE, BillType.WX_SENDBACK_VCHTYPE))
            {
                string strSql = string.Empty;
                if (billType == BillType.WX_JIEJIAN_VCHTYPE)
                {
                    // A linked bill blocks the operation only when it is posted (Draft 0, ifCheck
                    // 't') and not itself reversed (RedWord 0). The BillType values here are
                    // matched as literal numbers.
                    strSql = "SELECT TOP 1 1 FROM BillIndex WHERE BillType=166 AND Draft=0 AND ifCheck='t' AND RedWord=0 AND JieJianBillNumberID=@JieJianBillNumberID";
                    // Each query adds its parameter again right before it runs.
                    dbHelper.AddParameter("@JieJianBillNumberID", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张维修接件单，关联了维修单，不允许{0}！", hintType);

                    // GetBack, Replace and Send rows whose JieJianState is -1 are left out of the
                    // match.
                    strSql = @"SELECT TOP 1 1 FROM BillIndex a,wx_Bill_GetBack b WHERE a.BillType=167 AND a.Draft=0 AND a.ifCheck='t' AND a.RedWord=0 AND a.BillNumberID=b.BillNumberID
                        AND b.JieJianBillNumberID=@JieJianBillNumberID AND b.JieJianState<>-1";
                    dbHelper.AddParameter("@JieJianBillNumberID", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张维修接件单，关联了维修取件单，不允许{0}！", hintType);

                    strSql = @"SELECT TOP 1 1 FROM BillIndex a,wx_Bill_Replace b WHERE a.BillType=168 AND a.Draft=0 AND a.ifCheck='t' AND a.RedWord=0 AND a.BillNumberID=b.BillNumberID
                        AND b.JieJianBillNumberID=@JieJianBillNumberID AND b.JieJianState<>-1";
                    dbHelper.AddParameter("@JieJianBillNumberID", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张维修接件单，关联了整机更换单，不允许{0}！", hintType);

                    strSql = @"SELECT TOP 1 1 FROM BillIndex a,wx_Bill_Send b WHERE a.BillType=169 AND a.Draft=0 AND a.ifCheck='t' AND a.RedWord=0 AND a.BillNumberID=b.BillNumberID
                        AND b.JieJianBillNumberID=@JieJianBillNumberID AND b.JieJianState<>-1";
                    dbHelper.AddParameter("@JieJianBillNumberID", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张维修接件单，关联了送修单，不允许{0}！", hintType);
                }
                // A send bill passes through two separate blocks: this one for send-back bills and
                // the intake-row state check further down.
                if (billType == BillType.WX_SEND_VCHTYPE)
                {
                    strSql = @"SELECT TOP 1 1 FROM BillIndex a,wx_Bill_SendBack b WHERE a.BillType=170 AND a.Draft=0 AND a.ifCheck='t' AND a.RedWord=0 AND a.BillNumberID=b.BillNumberID
                        AND b.SendBillNumberID=@SendBillNumberID";
                    dbHelper.AddParameter("@SendBillNumberID", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张送修单，关联了送修返回单，不允许{0}！", hintType);
                }
                if (billType == BillType.WX_CALL_VCHTYPE)
                {
                    strSql = "SELECT TOP 1 1 FROM BillIndex WHERE BillType=172 AND Draft=0 AND ifCheck='t' AND RedWord=0 AND BaoXiuBillNumberID=@BaoXiuBillNumberID";
                    dbHelper.AddParameter("@BaoXiuBillNumberID", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张报修单，关联了上门维修单，不允许{0}！", hintType);
                }
                if (billType == BillType.WX_SELF_VCHTYPE)
                {
                    // Follows this bill's JieJianBillNumberID and JieJianID to the intake row and
                    // fails if that row's State is 1 or 5. The same parameter feeds both
                    // subqueries.
                    strSql = @"SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE State IN (1,5) AND BillNumberID IN (SELECT JieJianBillNumberID FROM BillIndex WHERE BillNumberID=@billnumberid
                        AND BillType=166 AND Draft=0 AND ifCheck='t' AND RedWord=0) AND [ID] IN (SELECT JieJianID FROM BillIndex WHERE BillNumberID=@billnumberid
                        AND BillType=166 AND Draft=0 AND ifCheck='t' AND RedWord=0)";
                    dbHelper.AddParameter("@billnumberid", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张维修单关联的接件单明细已被取件或换机，不允许{0}！", hintType);
                }
                if (billType == BillType.WX_SEND_VCHTYPE)
                {
                    // This is the same State 1 or 5 test, reached through the wx_Bill_Send rows of
                    // this bill; it fails if any matched intake row qualifies.
                    strSql = @"SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE State IN (1,5) AND BillNumberID IN (SELECT JieJianBillNumberID FROM wx_Bill_Send WHERE BillNumberID=@billnumberid)
                        AND [ID] IN (SELECT JieJianID FROM wx_Bill_Send WHERE BillNumberID=@billnumberid)";
                    dbHelper.AddParameter("@billnumberid", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张送修单部份商品明细已被取件或换机，不允许{0}！", hintType);
                }
                if (billType == BillType.WX_SENDBACK_VCHTYPE)
                {
                    // Follows send-back to send to intake row, and fails if any intake row reached
                    // this way has State 1 or 5.
                    strSql = @"SELECT TOP 1 1  FROM wx_Bill_SendBack a INNER JOIN wx_Bill_Send b ON a.SendID=b.ID INNER JOIN wx_Bill_JieJian c ON b.JieJianID=c.ID WHERE a.BillNumberID=@billnumberid AND c.State IN (1,5) ";
                    dbHelper.AddParameter("@billnumberid", billNumberId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSql) != null, "本张送修返回单部份商品明细已被取件或换机，不允许{0}！", hintType);
                }
            }
        }


        /// <summary>
        /// 检查红冲某些单据时，相关联子单
        /// </summary>
        private void CheckBackBillRelation()
        {
            // A reception bill always raises this prompt first, before any counting.
            if (billType == BillType.QP_RECEPTIONREG_VCHTYPE)
                VchUtils.CheckCofirm(true, "本单据红冲将导致相关单据（如领料出库单等）一起{0}，请确认是否继续？", hintType);
            if (VchUtils.CheckExists(billType, BillType.SALE_VCHTYPE, BillType.BUY_VCHTYPE, BillType.QP_PICKING_VCHTYPE, BillType.QP_RECEPTIONREG_VCHTYPE, BillType.QP_WX_QUICKREPAIR_VCHTYPE))
            {
                string backorderName = string.Empty;
                string strTitle = string.Empty;
                string strSql = string.Empty;
                // Sale and buy bills are checked only when the matching paramBase setting is on.
                // Otherwise backorderName stays empty and no later branch matches them.
                if (billType == BillType.SALE_VCHTYPE && paramBase.CostPriceSaleBack)//销售退货同销售出库
                {
                    backorderName = "SaleBackBill";
                    strTitle = "本张销售出库单据涉及到有销售退货单草稿\n\n对应的销售退货单草稿将被系统强制删除，是否继续？";
                }
                if (billType == BillType.BUY_VCHTYPE && paramBase.CostPriceBuyBack)//采购退货入库同采购入库
                {
                    backorderName = "BuyBackBill";
                    strTitle = "本张采购入库单涉及到有采购退货单草稿\n\n对应的采购退货单草稿将被系统强制删除，是否继续？";
                }
                if (billType == BillType.QP_PICKING_VCHTYPE)
                {
                    backorderName = "QP_PickingBackBill";
                    strTitle = "领料出库单涉及到有领料退回单草稿\n\n对应的领料退回单草稿将被系统强制删除，是否继续？";
                }
                // backorderName goes into the SQL as a table name and only ever holds one of the
                // three literals set above.
                if (backorderName != string.Empty && strTitle != string.Empty)
                {
                    if (billType == BillType.QP_PICKING_VCHTYPE)//领料出库
                    {
                        // Picking bills reach their return bills through
                        // BillIndex_CarRepair.QuickRepairBillID, while sale and buy bills use
                        // OldBillNumberID.
                        strSql = @"SELECT COUNT(A.BillNumberID) AS BillCount FROM " + backorderName + @" A, BillIndex B, BillIndex_CarRepair C
                        WHERE A.BillNumberID=B.BillNumberID AND B.BillNumberID=C.BillNumberID AND B.IfCheck='t' AND B.Draft=0 AND B.RedWord=0 AND C.QuickRepairBillID=@billnumberid";
                        dbHelper.AddParameter("@billnumberid", billNumberId);
                        IHashObject ihset = dbHelper.SelectFirstRow(strSql);
                        // This is a two-step rule: a posted, unreversed return bill is a hard
                        // error, and only drafts (IfCheck 'f', Draft 1) lead to the delete-warning
                        // prompt. For example, counts of 0 then 2 give the prompt, while a count
                        // of 1 on the first query stops with the error.
                        VchUtils.CheckError(ihset != null && (int)ihset["billcount"] > 0, "关联的退回单已被过账，不能{0}该单据！", hintType);

                        strSql = @"SELECT COUNT(A.BillNumberID) AS BillCount FROM " + backorderName + @" A, BillIndex B, BillIndex_CarRepair C
                        WHERE A.BillNumberID=B.BillNumberID AND B.BillNumberID=C.BillNumberID AND B.IfCheck='f' AND B.Draft=1 AND B.RedWord=0 AND C.QuickRepairBillID=@billnumberid";
                        dbHelper.AddParameter("@billnumberid", billNumberId);
                        ihset = dbHelper.SelectFirstRow(strSql);
                        VchUtils.CheckCofirm(ihset != null && (int)ihset["billcount"] > 0, strTitle);
                    }
                    else
                    {
                        strSql = @"SELECT COUNT(A.BillNumberID) AS BillCount FROM " + backorderName + @" A, BillIndex B
                        WHERE A.BillNumberID=B.BillNumberID AND B.IfCheck='t' AND B.Draft=0 AND B.RedWord=0 AND OldBillNumberID=@billnumberid";
                        dbHelper.AddParameter("@billnumberid", billNumberId);
                        IHashObject ihset = dbHelper.SelectFirstRow(strSql);
                        VchUtils.CheckError(ihset != null && (int)ihset["billcount"] > 0, "关联的退货单已被过账，不能{0}该单据！", hintType);

                        strSql = @"SELECT COUNT(A.BillNumberID) AS BillCount FROM " + backorderName + @" A, BillIndex B
                        WHERE A.BillNumberID=B.BillNumberID AND B.IfCheck='f' AND B.Draft=1 AND B.RedWord=0 AND OldBillNumberID=@billnumberid";
                        dbHelper.AddParameter("@billnumberid", billNumberId);
                        ihset = dbHelper.SelectFirstRow(strSql);
                        VchUtils.CheckCofirm(ihset != null && (int)ihset["billcount"] > 0, strTitle);
                    }
                }
                else if (billType == BillType.QP_RECEPTIONREG_VCHTYPE)//维修结算单
                {
                    strTitle = "维修结算单涉及到有保险理赔单或三包索赔单草稿\n\n对应的草稿将被系统强制删除，是否继续？";
                    strSql = @"SELECT COUNT(a.BillNumberID) AS BillCount FROM Billindex_CarRepair a INNER JOIN BillIndex b ON a.BillNumberId=b.BillNumberId WHERE a.BillType IN (186,200) AND QuickRepairBillID=@billnumberid AND b.ifcheck='f' AND b.RedWord=0 ";
                    dbHelper.AddParameter("@billnumberid", billNumberId);
                    IHashObject ihset = dbHelper.SelectFirstRow(strSql);
                    VchUtils.CheckCofirm(ihset != null && (int)ihset["billcount"] > 0, strTitle);
                }
                else if (billType == BillType.QP_WX_QUICKREPAIR_VCHTYPE)//快修单
                {
                    strTitle = "快修单涉及到有保险理赔单或三包索赔单草稿\n\n对应的草稿将被系统强制删除，是否继续？";
                    strSql = @"SELECT COUNT(a.BillNumberID) AS BillCount FROM Billindex_CarRepair a INNER JOIN BillIndex b ON a.BillNumberId=b.BillNumberId WHERE a.BillType IN (186,200) AND QuickRepairBillID=@billnumberid AND b.ifcheck='f' AND b.RedWord=0 ";
                    dbHelper.AddParameter("@billnumberid", billNumberId);
                    IHashObject ihset = dbHelper.SelectFirstRow(strSql);
                    VchUtils.CheckCofirm(ihset != null && (int)ihset["billcount"] > 0, strTitle);
                }
            }
        }


        /// <summary>
        /// 红冲审核
        /// </summary>
        private void RedWordAudit()
        {
            // A return value of 0 means success, and anything else is decoded by ErrorMsg.
            int intReturnvalue = 0;
            IHashObject ho = new HashObject();
            try
            {
                // The long timeout is set before the procedure call so that a slow reversal is not
                // cut off.
                dbHelper.CommandTimeout = 2000;
                // Delete mode passes only the bill id and type. Reverse mode also passes the user,
                // the reason and an output parameter that ErrorMsg reads.
                if (type == 1)//删除
                {
                    dbHelper.AddParameter("@nBillID", billNumberId);
                    dbHelper.AddParameter("@nBillType", billType);
                    intReturnvalue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_OldBill_Del", out ho);
                }
                else//红冲
                {
                    dbHelper.AddParameter("@nBillID", billNumberId);
                    dbHelper.AddParameter("@EtypeID", UserInfo.UserID);

                    dbHelper.AddParameter("@redreason", redReason);
                    // The repair-bill procedure is called without @IsRepairBill, and every other
                    // type sends 0.
                    if (billType != BillType.QP_RECEPTIONREG_VCHTYPE)
                        dbHelper.AddParameter("@IsRepairBill", 0);
                    // The value returns in ho and is read by ErrorMsg as a product id, an account
                    // id or message text.
                    dbHelper.AddOutputParameter("@strPTypeIDOutPut", string.Empty);
                    if (billType == BillType.QP_RECEPTIONREG_VCHTYPE)
                        intReturnvalue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_Zc_RedWord_RepairBill", out ho);
                    else
                        intReturnvalue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_Zc_RedWord", out ho);
                }
            }
            catch
            {
                throw;
            }
            // ErrorMsg ends in an unconditional check error, so the log line below runs only after
            // a zero return value.
            if (intReturnvalue != 0)
            {
                ErrorMsg(intReturnvalue, ho);
            }
            // The log stores hintType as the operation type.
            InsertOperateLog(UserInfo.UserID, hintType, billNumberId);
        }

        private void ErrorMsg(int returnValue, IHashObject RedWordParam)
        {
            // The output string plays three roles depending on the code: a product typeid for -1,
            // an account nid for 918, or the message itself for -18 and -460.
            string szPId = RedWordParam["@strPTypeIDOutPut"] as string;
            string strusercode = string.Empty;
            string strfullname = string.Empty;
            //--取出当前产生负库存的商品ID
            string strSql = "SELECT TOP 1 FullName,UserCode FROM PType WHERE SonNum=0 AND Deleted=0 AND typeid=@szPId";
            dbHelper.AddParameter("@szPId", szPId);
            IHashObject ihash = dbHelper.SelectFirstRow(strSql);
            // When no leaf product matches, the code and name stay empty in the message.
            if (ihash != null)
            {
                strusercode = (string)ihash["usercode"];//商品编码
                strfullname = (string)ihash["fullname"];//商品名称
            }
            // Order matters for -1: when costing is "0" the first message is used, otherwise the
            // second, longer one.
            VchUtils.CheckError(returnValue == -1 && paramBase.costing == "0", @"这张单据不能{2}，原因 -> 将会造成商品：[{0}]{1}  产生负库存，请确认后重试！", strusercode, strfullname, hintType);
            VchUtils.CheckError(returnValue == -1, @"这张单据不能{2}，原因可能是 -> 将会造成商品：[{0}]{1}  产生负库存，或者 库存中与该商品成本单价相同的批次数量小于单据数量，请确认后重试！", strusercode, strfullname, hintType);
            VchUtils.CheckError(returnValue == -2, "您要红冲的单据是已经月结存的单据，不能{0}！", hintType);
            VchUtils.CheckError(returnValue == -3, "数量为零！请重新再试！");
            VchUtils.CheckError(returnValue == -6, "期初不能修改！请重新再试！");
            VchUtils.CheckError(returnValue == -7, "异常！请重新再试！");
            VchUtils.CheckError(returnValue == -8, "当前时间小于本期开始日期！");
            VchUtils.CheckError(returnValue == -9, "当前单据已被财务审核，不允许{0}！", hintType);

            VchUtils.CheckError(returnValue == -18, szPId);
            if (returnValue == -100)
            {
                VchUtils.CheckError(returnValue == -100, "单据已经红冲，不允许再次操作！");
            }
            // For 918, the account name is looked up. If no account row is found, nothing is
            // raised here and control falls through to the generic message at the end.
            if (returnValue == 918)
            {
                strSql = "SELECT TOP 1 FullName FROM ac_items WHERE SonNum=0 AND Deleted=0 AND nid=@szPId";
                dbHelper.AddParameter("@szPId", szPId);
                ihash = dbHelper.SelectFirstRow(strSql);
                VchUtils.CheckError(ihash != null, "如果{1}将会造成单据中的账户[{0}]余额为负，请确认后重试！", ihash != null ? ihash["fullname"] : null, hintType);
            }
            VchUtils.CheckError(returnValue == -11 || returnValue == -12, "此张{0}单据中涉及的序列号在后续的单据中被操作过\n\n请{0}后续单据后再{0}该张单据！", hintType);
            VchUtils.CheckError(returnValue == -13, "此张{0}单据中涉及的序列号被调整过，不允许红冲！", hintType);
            VchUtils.CheckError(returnValue == -900, "删除序列号失败！");
            VchUtils.CheckError(returnValue == -901, "修改序列号状态失败！");
            VchUtils.CheckError(returnValue == -159, "会员卡充值生成的会计凭证不允许{0}！", hintType);
            VchUtils.CheckError(returnValue == -169, "对应维修单已经结算，本领料出库单不允许{0}！", hintType);
            VchUtils.CheckError(returnValue == -179, "对应维修单已经结算，本领料退回单不允许{0}！", hintType);
            VchUtils.CheckError(returnValue == -189, "对应保险理赔单或三包索赔单已过账，或完成维修回访，本单不允许{0}！", hintType);
            VchUtils.CheckError(returnValue == -199, "对应保险理赔单或三包索赔单已过账，本单不允许{0}！", hintType);
            VchUtils.CheckError(returnValue == -200, "已被分摊的费用单不能被{0}，如果需要{0}，请先去{0}费用分摊单！", hintType);
            VchUtils.CheckError(returnValue == -201, "已被分摊的物流单据不能被{0}，如果需要{0}，请先去{0}费用分摊单！", hintType);
            VchUtils.CheckError(returnValue == -215, "后续物流单据中存在已经生成凭证的单据,不能红冲！");
            VchUtils.CheckError(returnValue == -454, "本费用分摊单中关联有月结前的单据,请删除月结后再红冲!");
            VchUtils.CheckError(returnValue == -460, "{0}", szPId);
            VchUtils.CheckError(returnValue == 704, "输入的会员卡会员储值余额不够支付，请调整支付方式！");
            // This is reached for any code not matched above, for example -4, or 918 without an
            // account row. The text names deletion or red-word reversal by type.
            VchUtils.CheckError(true, "{0}不成功！请重新再试！", type == 1 ? "删除单据" : "红字反冲");
        }

        /// <summary>
        /// Although public, it uses the dbHelper opened by RedWordBill, so it only works during
        /// that call.
        /// </summary>
        public void InsertOperateLog(string etypeid, string operateType, int billnumberid)
        {
            //操作日志
            try
            {
                int affectedCount;
                string strSql = @"INSERT INTO BillOperateLog(billnumberid,operatetype,etypeid,OperateTime,ip) values(@billnumberid,@operatetype,@etypeid,GETDATE(),@ip)";
                dbHelper.AddParameter("@billnumberid", billnumberid);
                dbHelper.AddParameter("@operatetype", operateType);
                dbHelper.AddParameter("@etypeid", etypeid);
                // The client address is read from HttpContext.Current, so a live HTTP request is
                // required.
                dbHelper.AddParameter("@ip", HttpContext.Current.Request.UserHostAddress);
                affectedCount = dbHelper.ExecuteNonQuerySQL(strSql);
            }
            catch
            {
                // Any failure is replaced by a new exception with a fixed message. Because that is
                // not a check exception, RedWordBill rolls back the whole reversal and rethrows
                // it.
                throw new Exception("操作日志保存失败!");
            }
        }
    }
}
