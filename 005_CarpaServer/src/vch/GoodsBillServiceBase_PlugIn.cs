/*
 * Posts a goods bill's settlement lines and audits the bill. SaveBillDetail_Atype turns the bill's
 * cash, bank, voucher, stored-value and prepayment amounts into bakdly rows through
 * FZInsertBakDly. SaveVipCardIdToDetail stamps the member card on the goods rows. Auditing runs
 * FZZ_CreateDly inside a transaction on the shared _dbHelper; when the result is neither negative
 * nor 1, it calls InsertGatheringDly to add a receipt or payment line before committing. A
 * successful FZZ_CreateDly call resets AcceptDraft to 0, and AcceptDraft becomes 1 only when the
 * procedure returned 1. IfBillAuditing acts on the user's answer to an audit prompt: it either
 * queues the bill for audit or resets its draft or audit flag, and for tag 1 it turns virtual
 * stock into real stock.
 */
using System;
using System.Linq;
using Carpa;
using System.Transactions;
using System.Data;
using Galbenia.Web.Script;
using System.Data.Common;
using Galbenia.Logging;

namespace CarpaServer.vch
{
    public partial class GoodsBillServiceBase : IGoodsBillService, IDisposable
    {
        #region 保存各种结算方式到bakdly
        /// <summary>
        /// Collects up to five settlement entries, each a typeid/total/msg record, then writes one
        /// bakdly row per entry. An entry is added only when its amount is non-zero and, for cash,
        /// bank and stored value, its account or card is set. For example, cashatypeid set with
        /// cashtotal 0 adds nothing. Goods fields such as ptypeid, qty and price are passed empty
        /// or zero, so these rows carry only the amount.
        /// </summary>
        public virtual void SaveBillDetail_Atype(IHashObject Bill, IHashObject objSetValue)
        {
            string sql = "";
            int iRetCode = 0;
            IHashObjectList hoList = new HashObjectList();
            if (Bill.GetValue<string>("cashatypeid", "") != "" && Bill.GetValue<decimal>("cashtotal", 0) != 0)
            {
                HashObject temp_hoRecord = new HashObject();
                temp_hoRecord.Add("typeid", Bill.GetValue<string>("cashatypeid"));
                temp_hoRecord.Add("total", Bill.GetValue<decimal>("cashtotal"));
                temp_hoRecord.Add("msg", "现金");
                hoList.Add(temp_hoRecord);
            }

            if (Bill.GetValue<string>("bankatypeid", "") != "" && Bill.GetValue<decimal>("banktotal", 0) != 0)
            {
                HashObject temp_hoRecord = new HashObject();
                temp_hoRecord.Add("typeid", Bill.GetValue<string>("bankatypeid"));
                temp_hoRecord.Add("total", Bill.GetValue<decimal>("banktotal"));
                temp_hoRecord.Add("msg", "账户");
                hoList.Add(temp_hoRecord);
            }

            // Vouchers need no account on the bill; they always post to the fixed DF_Ticket
            // account.
            if (Bill.GetValue<decimal>("ticket", 0) != 0)
            {
                HashObject temp_hoRecord = new HashObject();
                temp_hoRecord.Add("typeid", VchServiceUtils_BillAtypeId.DF_Ticket);
                temp_hoRecord.Add("total", Bill.GetValue<decimal>("ticket"));
                temp_hoRecord.Add("msg", "代金券");
                hoList.Add(temp_hoRecord);
            }

            // The card id travels with the record so the inserted row can be tagged with it after
            // the insert.
            if (Bill.GetValue<int>("vipcardid", 0) != 0 && Bill.GetValue<decimal>("vippaytotal", 0) != 0)
            {
                HashObject temp_hoRecord = new HashObject();
                temp_hoRecord.Add("typeid", VchServiceUtils_BillAtypeId.DF_VIPSAVING);
                temp_hoRecord.Add("total", Bill.GetValue<decimal>("vippaytotal"));
                temp_hoRecord.Add("cardid", Bill.GetValue<int>("vipcardid"));
                temp_hoRecord.Add("msg", "储值支付金额");
                hoList.Add(temp_hoRecord);
            }

            // The prepayment account depends on the voucher type; an empty result means the type
            // has none, and yutotal is then ignored.
            string sTypeId = VchServiceUtils_VchSet.GetVch_YSYFAtype(_VchType);
            if (!string.IsNullOrEmpty(sTypeId) && Bill.GetValue<decimal>("yutotal") != 0)
            {
                HashObject temp_hoRecord = new HashObject();
                temp_hoRecord.Add("typeid", sTypeId);
                temp_hoRecord.Add("total", Bill.GetValue<decimal>("yutotal"));
                // The label is used only in error text and is chosen by comparing the account id
                // with one fixed id.
                temp_hoRecord.Add("msg", (sTypeId == "0000200888") ? "预收账款" : "预付账款");
                hoList.Add(temp_hoRecord);
            }

            // Resolved once and shared by every row written for this bill.
            string sBranchID = SaveBillDetail_Atype_GetBranchID(Bill, objSetValue);
            foreach (HashObject temp_hoRecord in hoList)
            {
                try
                {
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("branchid", sBranchID);
                    _dbHelper.AddParameter("atypeid", temp_hoRecord.GetValue<string>("typeid"));
                    // btypeid, etypeid, ktypeid and usedtype come from SaveBillDetail_GetValue,
                    // which is given objSetValue and Bill, with the last argument as the fallback.
                    _dbHelper.AddParameter("btypeid", SaveBillDetail_GetValue<string>("btypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("etypeid", SaveBillDetail_GetValue<string>("etypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("ktypeid", SaveBillDetail_GetValue<string>("ktypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    _dbHelper.AddParameter("total", temp_hoRecord.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", "");
                    // Uses the bill date when the key is present and holds a valid date; otherwise
                    // uses today's date. Both are formatted by AppUtils.DateToStr.
                    _dbHelper.AddParameter("date", Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"]) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                    _dbHelper.AddParameter("usedtype", SaveBillDetail_GetValue<int>("usedtype", objSetValue, Bill, 2));
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype"));
                    _dbHelper.AddParameter("unit", 0);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid"));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);
                    _dbHelper.AddParameter("opid", 0);
                    // The procedure's return value is kept as the new row's dlyorder so the card
                    // update below can find that row.
                    iRetCode = _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");

                    // Only the stored-value entry sets cardid.
                    if (temp_hoRecord.GetValue<int>("cardid") > 0)
                    {
                        sql = string.Format("Update bakdly set vipcardid={0} Where dlyorder={1} ",
                            temp_hoRecord.GetValue<int>("cardid"),
                            iRetCode);

                        _dbHelper.ExecuteScalerSQL(sql);
                    }

                }
                catch (Exception ex)
                {
                    // A failure on one entry is reported with that entry's label, e.g. the cash
                    // label when the cash row fails.
                    VchServiceUtils.CheckSystemExceptionError(true, ex, "单据{0}保存错误！", temp_hoRecord["msg"].ToString());
                }
            }
        }

        /// <summary>
        /// Copies the bill's member card id onto its goods rows, the bakdly rows with a non-empty
        /// ptypeid. The settlement rows written above with ptypeid "" are left untouched. Voucher
        /// types 12 and 100 are skipped.
        /// </summary>
        private void SaveVipCardIdToDetail(IHashObject Bill)
        {

            if (Convert.ToInt32(_VchType) != 12 && Convert.ToInt32(_VchType) != 100)
            {
                if (Bill.GetValue<int>("vipcardid") > 0)
                {
                    string sql = string.Format("Update bakdly set vipcardid={1} Where vchcode={0}  and ptypeid<>''",
                           Bill.GetValue<int>("vchcode"),
                           Bill.GetValue<int>("vipcardid"));
                    _dbHelper.ExecuteScalerSQL(sql);
                }
            }

        }

        #endregion

        #region PlugInAuditing
        /// <summary>
        /// Audits a saved bill by creating its posted detail through FZZ_CreateDly in a transaction
        /// on _dbHelper. It then commits or rolls back by the return code: negative is an error, 1
        /// commits at once, and any other value commits only after InsertGatheringDly succeeds.
        /// </summary>
        public virtual void Auditing(IHashObject Bill)
        {
            string savetag = Bill.GetValue<string>("savetag");
            // savetag "0" means nothing is audited and no transaction is opened.
            if (savetag == "0") return;
            int intRet = 0;
            int vchcode = Bill.GetValue<int>("vchcode", 0);
            var OldVchCode = Bill.GetValue<int>("oldvchcode", 0);
            int IfAcceptDraft = 1;
            string Draft = Bill["draft"].ToString();
            // For voucher types 218, 215 and 212, a bill whose draft state is 4, 6 or 7 is passed
            // with IfAcceptDraft 0; every other case passes 1.
            if ((Draft == "4" || Draft=="6" || Draft=="7") && (_VchType == "218" || _VchType == "215" || _VchType == "212"))
            {
                IfAcceptDraft = 0;
            }

            _dbHelper.BeginTransaction();
            IHashObject outParameter = null;
            try
            {
                // The output parameters are read by the error path below, e.g. szktypeido for type
                // 234.
                intRet = _dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZZ_CreateDly",out outParameter, vchcode, string.Empty, string.Empty, string.Empty, OldVchCode.ToString(), 0m, 0m, 0m, IfAcceptDraft, AppUtils.UserInfo.UserID);
                AcceptDraft = 0;
            }
            catch (Exception ex)
            {
                // The rollback ends the transaction opened above before the error is logged and
                // reported.
                _dbHelper.RollbackTransaction();
                Log.Error("fzzAAAA==" + ex.Message + "===end");
                VchServiceUtils.CheckSystemExceptionError(true, ex, ex.Message);
            }
            if (intRet < 0)
            {
                _dbHelper.RollbackTransaction();
                // Runs after the rollback, so this cleanup of the failed voucher code is not
                // undone with it.
                int iRet = _dbHelper.ExecuteReturnValueProcedure("FN_DELErrorVchCode", vchcode);
                // For -555 the error message gets an ifjm flag. It is true only for type 234 when
                // the warehouse in szktypeido exists in stock with branchtype 4; for other types
                // it stays false.
                if (intRet == -555)
                {

                    int ifjm = 0;
                    if (_VchType == "234")
                    {
                        _dbHelper.AddParameter("@typeid", outParameter.GetValue<string>("szktypeido", ""));
                        ifjm = _dbHelper.ExecuteIntSQL("select 1 from stock where typeid=@typeid and branchtype=4");
                            
                    }
                    outParameter["ifjm"] = ifjm == 1;
                }
                VchServiceUtils.AuditingErrorMessage(intRet,outParameter);
            }
            else if (intRet == 1)
            {
                _dbHelper.CommitTransaction();
                AcceptDraft = 1;
                // When the bill was made from another one, FN_CopyAuditing gets the old and new
                // codes. It runs after the commit, so it is outside the transaction.
                if (Bill.GetValue<int>("oldvchcode") != 0)
                {
                    _dbHelper.ExecuteNonQueryProcedure("FN_CopyAuditing", Bill.GetValue<int>("oldvchcode"), Bill.GetValue<int>("vchcode"));
                }
            }
            else 
            {
                // The receipt line is written inside the still-open transaction, so a non-zero
                // return also rolls back the detail created above and is reported as error -602.
                int iRetCode = InsertGatheringDly(Bill);
                if (iRetCode != 0)
                {
                    _dbHelper.RollbackTransaction();
                    VchServiceUtils.AuditingErrorMessage(-602, outParameter);
                }
                else
                _dbHelper.CommitTransaction();
                
            }
            
        }
        #endregion

        #region 保存收款单
        /// <summary>
        /// Writes one receipt or payment line through FZSaveToGatheringDly and returns its result,
        /// or 0 when there is nothing to write. Types 34, 6, 11, 45, 12, 100 and 24 sum all payment
        /// amounts less returntotal; e.g. cash 100, bank 50 and returntotal 20 give 130. Other
        /// types use only banktotal and need bankatypeid set.
        /// </summary>
        protected virtual int InsertGatheringDly(IHashObject Bill)
        {
            decimal total = 0;int billtype = 0;int iRet = 0;
            if (AppUtils.ListContains("34,6,11,45,12,100,24", _VchType))
            {
                //总金额
                total += Bill.GetValue<decimal>("cashtotal", 0);
                total += Bill.GetValue<decimal>("ticket", 0);
                total += Bill.GetValue<decimal>("banktotal", 0);
                total += Bill.GetValue<decimal>("yutotal", 0);
                total += Bill.GetValue<decimal>("storemoneycardpaytotal", 0);
                total += Bill.GetValue<decimal>("vippaytotal", 0);
                total -= Bill.GetValue<decimal>("returntotal", 0);
                // A total that nets to zero, such as payments equal to returntotal, writes nothing
                // and leaves iRet at 0.
                if (System.Math.Abs(total) > 0)
                {
                    // billtype is 2 for types 34 and 6 and 1 for the rest of the list.
                    if (_VchType == "34" || _VchType == "6")
                        billtype = 2;
                    else
                        billtype = 1;
                    iRet = _dbHelper.ExecuteReturnValueProcedure("FZSaveToGatheringDly", Bill.GetValue<string>("btypeid", ""), Bill.GetValue<int>("vchcode", 0), Bill.GetValue<int>("vchcode", 0), total, billtype, 0, 2);
                }
            }
            else
            {
                //总金额
                total += Bill.GetValue<decimal>("banktotal", 0);
                if (Bill.GetValue<string>("bankatypeid", "") != "" && System.Math.Abs(Bill.GetValue<decimal>("banktotal", 0)) > 0)
                {
                    // billtype is 2 for types 224 and 232, otherwise 1.
                    if (_VchType == "224" || _VchType == "232")
                        billtype = 2;
                    else
                        billtype = 1;

                    iRet = _dbHelper.ExecuteReturnValueProcedure("FZSaveToGatheringDly", Bill.GetValue<string>("btypeid", ""), Bill.GetValue<int>("vchcode", 0), Bill.GetValue<int>("vchcode", 0), total, billtype, 0, 2);
                }
            }
            return iRet;
        }


        #endregion

        #region 审核错误时是否消除单据的真实单号

        /// <summary>
        /// Acts on the user's reply to an audit prompt. With ifConfirm the bill is queued for audit
        /// through FN_AddDataToAuditingBill; without it the bill's audit or draft flag is reset.
        /// Tag 1 then drops the old voucher and makes the virtual stock real, and tag 4 handles a
        /// draft turned into a sale. Queueing and flag updates use a local DbHelper disposed at the
        /// end, while the virtual-stock calls go through _dbHelper.
        /// </summary>
        public virtual void IfBillAuditing(bool ifConfirm, int billIndexType, int vchcode, int oldvchcode, int tag)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string str = string.Empty;
                int ret;
                // 点击确定
                if (ifConfirm)
                {
                    // Voucher codes 0 and -1 skip the confirm work entirely, so no error is
                    // raised.
                    if (vchcode != 0 && vchcode != -1)
                    {
                        ret = 0;
                        try
                        {
                            db.AddParameter("@VchCode", vchcode);
                            db.AddParameter("@BillIndexType", billIndexType);
                            db.AddParameter("@OperatorETypeID", AppUtils.UserInfo.UserID);
                            ret = db.ExecuteReturnValueProcedure("FN_AddDataToAuditingBill");

                            if (tag == 1)
                            {
                                if (oldvchcode > 0)
                                {
                                    // ret is overwritten here, so the checks after the try test
                                    // the last procedure's result rather than
                                    // FN_AddDataToAuditingBill's.
                                    ret = db.ExecuteReturnValueProcedure("FN_DelOldvchcode", oldvchcode);
                                    if (ret != 0)
                                    {
                                        AppUtils.CheckError(true, "更新虚拟库存失败\n" + "单据提交审核失败！");
                                    }
                                }

                                if (vchcode > 0)
                                {
                                    int iRetCode = 0;

                                    //把虚拟库存真实化
                                    iRetCode = _dbHelper.ExecuteReturnValueProcedure("FZModifyVirtualGoods",
                                            billIndexType == 0 ? "dlyorder" : "bakdly", "", vchcode, 1, "",billIndexType==0?2:1);
                                    // A non-zero result deletes the draft code. -601 and -602
                                    // become stock errors for orders and drafts; any other
                                    // non-zero code raises nothing here.
                                    if (iRetCode != 0)
                                    {
                                        _dbHelper.ExecuteReturnValueProcedure("FN_DELdraftVchCode", vchcode);
                                        if (iRetCode == -601)
                                        {
                                            // This exception is thrown inside the try, so the
                                            // catch below reports it again with its own prefix.
                                            throw VchCheckException.CreateError("保存失败！\n" +
                                                "保存订单时，系统不允许可用库存为负！");
                                        }
                                        else
                                            if (iRetCode == -602)
                                            {
                                                throw VchCheckException.CreateError("保存失败！\n" +
                                                    "保存草稿时，系统不允许可用库存为负！"); 
                                            }
                                    }
                                }
                            }
                            else if (tag == 4)//草稿生成销售单时
                            {
                                if (vchcode > 0)
                                {
                                    ret = db.ExecuteReturnValueProcedure("FN_DelCheckVchcode", vchcode, oldvchcode);
                                    if (ret != 0)
                                    {
                                        AppUtils.CheckError(true, "单据提交审核失败！");
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            AppUtils.CheckError(true, "该单据提交审核失败！" + e.Message);
                        }

                        // ret -2 means the bill is already queued; any other non-zero ret is
                        // reported as a general failure. Both checks run after the try.
                        AppUtils.CheckError(ret == -2, "该单据已经提交审核，不能重复提交，请确认后重试！");
                        AppUtils.CheckError(ret != 0, "该单据提交审核失败！请确认后重试！");
                    }
                }
                else
                {
                    // When declining, an order index (billIndexType 0) is set back to the
                    // GoodsOrderColorType.新单 value and nothing else runs.
                    if (billIndexType == 0)
                    {
                        db.AddParameter("@vchcode", vchcode);
                        db.ExecuteNonQuerySQL("UPDATE dlyndxorder SET IfAudit=" + (int)GoodsOrderColorType.新单 + " WHERE vchcode=@vchcode");
                    }
                    else
                    {
                        // For tag 4 the source draft (oldvchcode) is set back to draft 4;
                        // otherwise the bill itself gets draft 1.
                        if (tag == 4)//草稿生成销售单时
                        {
                            db.AddParameter("@oldvchcode", oldvchcode);
                            db.ExecuteNonQuerySQL("UPDATE dlyndx SET draft=4 WHERE vchcode=@oldvchcode");
                        }
                        else
                        {
                            db.AddParameter("@vchcode", vchcode);
                            db.ExecuteNonQuerySQL("UPDATE dlyndx SET draft=1 WHERE vchcode=@vchcode");
                        }

                        // Unlike the confirm path, these steps are not wrapped in a try.
                        if (tag == 1)
                        {
                            if (oldvchcode > 0)
                            {
                                ret = db.ExecuteReturnValueProcedure("FN_DelOldvchcode", oldvchcode);
                                if (ret != 0)
                                {
                                    AppUtils.CheckError(true, "更新虚拟库存失败\n" + "单据提交审核失败！");
                                }
                            }

                            if (vchcode > 0)
                            {
                                // billIndexType is non-zero on this path, so the call below always
                                // passes bakdly and 1.
                                int iRetCode = 0;

                                //把虚拟库存真实化
                                iRetCode = _dbHelper.ExecuteReturnValueProcedure("FZModifyVirtualGoods",
                                        billIndexType == 0 ? "dlyorder" : "bakdly", "", vchcode, 1, "",billIndexType==0?2:1);
                                if (iRetCode != 0)
                                {
                                    _dbHelper.ExecuteReturnValueProcedure("FN_DELdraftVchCode", vchcode);
                                    if (iRetCode == -601)
                                    {
                                        throw VchCheckException.CreateError("保存失败！\n" +
                                            "保存订单时，系统不允许可用库存为负！");
                                    }
                                    else
                                        if (iRetCode == -602)
                                        {
                                            throw VchCheckException.CreateError("保存失败！\n" +
                                                "保存草稿时，系统不允许可用库存为负！"); 
                                        }
                                }
                            }
                        }
                        else if (tag == 4)
                        {
                            if (vchcode > 0)
                            {
                                // For tag 4 the new voucher code is removed with
                                // FN_DELErrorVchCode, and a non-zero result is reported as a
                                // failed submission.
                                int iRetCheck = db.ExecuteReturnValueProcedure("FN_DELErrorVchCode", vchcode);
                                if (iRetCheck != 0)
                                {
                                    AppUtils.CheckError(true, "单据提交审核失败！");
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
