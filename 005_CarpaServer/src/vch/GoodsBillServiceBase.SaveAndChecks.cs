/*
 * Saves a goods bill in three phases and returns the result built for the client. First it
 * validates the bill outside any transaction: head checks run in SaveCheckBillIndex, then detail
 * checks in SaveCheckBillDetail, which also runs the minimum-price and cost-price checks. Next it
 * writes the index, the details, virtual goods, account details and the VIP card id inside one
 * `_dbHelper` transaction, with return-goods limits checked before commit. After commit it checks
 * whether the bill needs auditing, and for any savetag except "0" it calls Auditing and then
 * ChangeBillSet. A VchCheckException carries a ready result that is returned in place of an error;
 * other exceptions are rethrown, after a rollback where one applies.
 */
#pragma warning disable 1587

#region using 引用
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Web;
using System.Text;
using CarpaServer.vch.Retail;
#endregion

namespace CarpaServer.vch {
    /// <summary>
    /// 商品单据保存基类
    /// </summary>
    public partial class GoodsBillServiceBase : IGoodsBillService, IDisposable {

        #region SaveBill

        /// <summary>
        /// 商品类单据保存入口，可在此方法中封装其它的功能
        /// </summary>
        /// <remarks>
        /// #标记版本号更新点
        /// #2.0更新
        /// 1.新修改单据事务控制方式，写法与1.0相同
        /// 2.单据各个过程分为过账、审核/复核、期初、结账前/后等
        /// 3.修改Book版本查询方式，增加变量区分各个过程
        /// #2.0.2.012
        /// 修改开启关闭事务方式
        /// 关闭用using的方式调用事务
        /// 简化启动事务的方式
        /// #2.0.2.013
        /// 1.合并单据保存方式
        ///  主要的修改是对审核复核的处理，以及过账后审核
        ///  和2.0.3.016相同
        /// </remarks>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public virtual IHashObject SaveBill(IHashObject Bill) {
            #region 准备变量
            //单据别名
            string branchName = "";
            //走单据别名的判断
            branchName = Bill.GetValue<string>("bctypeid");
            // The commas around both the list and the type keep the match whole. For example, type
            // "211" matches ",211,", while a type "21" gives ",21," and does not match, so it
            // keeps bctypeid.
            if (",211,212,218,221,222,223,234,".IndexOf("," + _VchType + ",") >= 0) {
                branchName = Bill.GetValue<string>("bctypeid2");
            }
            #endregion

            //1 前端检查，不启动事务
            try {
                //不依赖连接的检查
                SaveCheckBillIndex(Bill);
                //依赖连接的检查
                SaveCheckBillDetail(Bill);
                // When the user setting syscon 142 is "1", the bill date is stored in the session
                // under a key that includes the voucher type. It is written only after both check
                // passes succeed.
                if (AppUtils.CheckUserConfig("syscon", "142", "0") == "1") {
                    HttpContext.Current.Session["billdate_" + _VchType] = Bill.GetValue<string>("date");
                }
            } catch (Exception checkex) {
                //如果是VchCheckException并且类型是单据确认则按照确认处理
                if (checkex is VchCheckException) {
                    // The exception's Result is already shaped for the client, such as a confirm
                    // prompt or a message, so it is returned as the save outcome. The exception is
                    // logged only when it wraps an inner one.
                    IHashObject checkResult = ((VchCheckException)checkex).Result;
                    if (checkex.InnerException != null) {
                        //输出校验信息到日志中
                        WebUtils.LogError("Pass Error", checkex);
                    }
                    return checkResult;
                } else {
                    // No transaction has been opened yet, so nothing needs rolling back; the
                    // rethrow keeps the original stack.
                    throw;
                }
            }
            //检查单据线程内有脏数据
            string backflag = AppUtils.CheckUserConfig("sysdata", "BackFlag", "1");
            bool isJMS = false;
            //2.0.2.021 现款现金收款单和现款现金付款单不单独修改零售单退货金额和数量
            if ((_VchType == "11" || _VchType == "24" || _VchType == "45") && Bill.GetValue<string>("bctypeid").Substring(0, 5) == "00004") {
                isJMS = true;
            }

            //启动事务
            _dbHelper.BeginTransaction();
            try {
                // _IsVirtualGoods is a shared field and is read again after SaveBillDetail. Only
                // savetag "0" sets it here; other savetags leave whatever value it already holds.
                if (Bill.GetValue<string>("savetag") == "0") {
                    _IsVirtualGoods = true;
                }
                //2.0.2.020 单据号可能为以下几个值
                //1.为0，则是新单
                //2.不为0，并且savetag=0是修改单或临时单
                if (Bill.GetValue<int>("vchcode") > 0 && Bill.GetValue<string>("savetag") == "0" && _VchType != "70") {
                    int backValue = this.SaveVirtualGoods(Bill.GetValue<int>("vchcode"), 0, 3);
                    if (backValue != 0) {
                        Bill["UpdateVirtualGoods"] = -1;
                    }
                }
                // SaveVirtualGoods at the next stage reads vchcode from the bill after
                // SaveBillIndex and SaveBillDetail have run, so it uses whatever vchcode they
                // leave there.
                this.SaveBillIndex(Bill);
                //判断虚商品
                this.SaveBillDetail(Bill);
                if (_IsVirtualGoods && _VchType != "70") {
                    int backValue = this.SaveVirtualGoods(Bill.GetValue<int>("vchcode"), 1, 1);
                    if (backValue != 0) {
                        Bill["UpdateVirtualGoods"] = -1;
                    }
                }
                // The account details and the VIP card id are saved after the goods details and
                // the virtual-goods pass, and still inside the same transaction.
                this.SaveBillDetail_Atype(Bill, null);
                this.SaveVipCardIdToDetail(Bill);

                // Only savetag "1" runs the return-goods limit checks. They are still inside the
                // transaction, so a check exception they throw is rolled back at the catch below.
                if (Bill.GetValue<string>("savetag") == "1") {
                    ChangeBillCheck(Bill, backflag, isJMS);
                }
                _dbHelper.CommitTransaction();
                // This renumbering runs only after commit and only for savetag "0". The savetag
                // "1" case is renumbered either in the auditing-confirm branch or after Auditing,
                // so each bill is renumbered once on each path.
                if (Bill.GetValue<string>("isnewnumber", "0") == "1" && Bill.GetValue<string>("savetag") == "0") {
                    _dbHelper.ExecuteReturnValueProcedure("FZModifyVchnumber", Convert.ToInt32(_VchType), Bill.GetValue<string>("date"));
                }
                //检查单据是否需要审核
                bool skipAuditingCheck = true;
                // skipAuditingCheck stays true for type 70 and for any savetag other than "0", "1"
                // or "4". Otherwise it becomes false, except for account COMMONPOSLSJC on types 12
                // or 100. For example, savetag "4", type "11" and account "A" give false, so the
                // auditing check runs.
                if (_VchType != "70" && (Bill.GetValue<string>("savetag") == "1" || Bill.GetValue<string>("savetag") == "0" || Bill.GetValue<string>("savetag") == "4")) {
                    skipAuditingCheck = Bill.GetValue<string>("account") == "COMMONPOSLSJC" && (_VchType == "12" || _VchType == "100");
                }
                if (!skipAuditingCheck) {
                    // A new bill (oldvchcode 0) is always checked. A bill built from an older one
                    // is checked only when CheckBillPass reports that the old bill, looked up
                    // under branchName, has not passed.
                    if (Bill.GetValue<int>("oldvchcode") == 0) {
                        VchServiceUtils.CheckBillNeedAuditing(Bill, true, this);
                    } else if (!VchServiceUtils.CheckBillPass(Bill.GetValue<int>("oldvchcode"), _VchType, branchName)) {
                        VchServiceUtils.CheckBillNeedAuditing(Bill, true, this);
                    }
                }
            } catch (Exception inex) {
                //如果是VchCheckException并且类型是单据确认则按照确认处理
                if (inex is VchCheckException) {
                    IHashObject checkResult = ((VchCheckException)inex).Result;
                    // Auditing confirms come from CheckBillNeedAuditing, which runs after
                    // CommitTransaction, so the saved data stays and no rollback is made. The
                    // client gets the confirm result with a fresh NewBill attached.
                    if ((string)checkResult["type"] == "auditingconfirm" || (string)checkResult["type"] == "haveauditingconfirm") {
                        //过账后需要审核时返回的处理
                        if (Bill.GetValue<string>("isnewnumber", "0") == "1" && Bill.GetValue<string>("savetag") == "1") {
                            _dbHelper.ExecuteReturnValueProcedure("FZModifyVchnumber", Convert.ToInt32(_VchType), Bill.GetValue<string>("date"));
                        }
                        checkResult["bill"] = this.NewBill();
                        return checkResult;
                    }

                    // Any other check result rolls back the whole save before it is returned.
                    _dbHelper.RollbackTransaction();
                    if (inex.InnerException != null) {
                        WebUtils.LogError("Pass Error", inex);
                    }
                    return checkResult;
                } else {
                    // An unexpected exception rolls back and then propagates unchanged.
                    _dbHelper.RollbackTransaction();
                    throw;
                }
            }
            #region 审核复核

            // savetag is read again after the save, so any value the save steps wrote into the
            // bill is the one used here.
            string savetag = Bill.GetValue<string>("savetag");

            // Bills saved with savetag "0" stop here and skip Auditing, ChangeBillSet and the VIP
            // hint.
            if (savetag == "0") {
                //2.0.3.031 返回单据处理方式，单据可以修改为新增保存的
                return VchServiceUtils.CreateOkResult(Bill, NewBill());
            }

            //审核复核
            try {
                // Auditing and ChangeBillSet run after the earlier commit and outside that
                // transaction, so a failure here does not undo the saved bill.
                this.Auditing(Bill);
                ChangeBillSet(Bill, backflag, isJMS);
                if (Bill.GetValue<string>("isnewnumber", "0") == "1" && Bill.GetValue<string>("savetag") == "1") {
                    _dbHelper.ExecuteReturnValueProcedure("FZModifyVchnumber", Convert.ToInt32(_VchType), Bill.GetValue<string>("date"));
                }
                //会员积分促销
                int vipcardid = Bill.GetValue<int>("vipcardid", 0);
                // vipcardid is an int, so it enters the SQL text as a number. The query finds a
                // row only when the card's AllIntegral is above its card type's base and ishint is
                // 1. Bill["ishint"] becomes 1 only when that row exists and GetVipCardInfoJM also
                // returns card info.
                if (vipcardid != 0 && UserLimit.VIPJFCL_CZ)//如果设置了开启会员积分促销充值功能
                {
                    IHashObject vipresult = _dbHelper.SelectFirstRow("select top 1 a.AllIntegral,b.base,b.ishint from vipcards a ,VipCardExpand b where a.cardid=" + vipcardid + " AND ishint=1 and a.cardtypeid=b.cardid  and a.AllIntegral>b.base");
                    if (vipresult != null) {
                        //判断充值余额数是否超过了自定义值
                        IHashObject vipcardinfo = StoreMoneyCard_InputMoneyService.GetVipCardInfoJM(vipcardid);
                        if (vipcardinfo != null) {
                            Bill["ishint"] = 1;
                        }
                    }
                }
                // AcceptDraft is an instance member. When it is 1, the result is built with its
                // value as a return code; any other value gives the plain OK result.
                if (this.AcceptDraft == 1) {
                    return VchServiceUtils.CreateOkResultReturnCode(Bill, NewBill(), this.AcceptDraft);
                } else {
                    return VchServiceUtils.CreateOkResult(Bill, NewBill());
                }
            } catch (Exception ex1) {
                //如果是VchCheckException并且类型是单据确认则按照确认处理
                if (ex1 is VchCheckException) {
                    IHashObject checkResult = ((VchCheckException)ex1).Result;
                    if (ex1.InnerException != null) {
                        WebUtils.LogError("Pass Error", ex1);
                    }
                    return checkResult;
                } else {
                    // Exceptions here are not rolled back, because the save transaction was
                    // already committed.
                    throw;
                }
            }

            #endregion
        }

        /// <summary>
        /// 余额归0变化单据属性值
        /// </summary>
        /// <param name="Bill"></param>
        /// <param name="backflag"></param>
        /// <param name="isJMS"></param>
        private void ChangeBillCheck(IHashObject Bill, string backflag, bool isJMS) {
            #region 零售退货统计退回数量
            // Return-goods limits apply only when BackFlag is "1", the bill is not isJMS, and the
            // type is 24, 45 or 234. BackOuter ("1" by default argument) decides between a confirm
            // the user may accept and a message that blocks posting.
            if (backflag == "1" && !isJMS && (_VchType == "24" || _VchType == "45" || _VchType == "234")) {
                string backflag2 = AppUtils.CheckUserConfig("sysdata", "BackOuter", "1");
                string BackMoney = AppUtils.CheckUserConfig("sysdata", "BackMoney", "");
                string BackCount = AppUtils.CheckUserConfig("sysdata", "BackCount", "");
                //当前单据是否已重复商品验证标识，已验标识为true,没验为false
                if (!Bill.ContainsKey("hasCheckChangeGoodsForPtype") && (BackMoney == "1" || BackCount == "1")) {
                    IHashObject billPtypeRow = new HashObject();
                    int _ProcedureReturnValue_ = 0;
                    // vchcode is added to _dbHelper right before the procedure call that follows,
                    // as in the other two checks below.
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    IHashObjectList billPtypeResult = _dbHelper.ProcedureSelectAndReturnValue("CheckPtypeCanChange", out _ProcedureReturnValue_);
                    if (_ProcedureReturnValue_ == -1) {
                        string NotAllowChangeGoodsptype = "";
                        BaseInfoUtils ptype = new BaseInfoUtils("ptype");
                        foreach (IHashObject row in billPtypeResult) {
                            billPtypeRow = row;
                            NotAllowChangeGoodsptype += ptype.GetBaseInfoValue(billPtypeRow.GetValue<string>("ptypeid"), "pfullname") + "\n";
                        }
                        if (backflag2 == "1") {
                            throw VchCheckException.CreateChangeGoodsConfirmPtype("以下商品不允许退换货，是否继续？" + "\n" + NotAllowChangeGoodsptype);
                        } else {
                            throw VchCheckException.CreateChangeGoodsMsg("以下商品不允许退换货，不能过账!" + "\n" + NotAllowChangeGoodsptype);
                        }
                    }
                }
                // Only a return of -2 raises an exception. Other negative returns fall through,
                // and a bill that carries hasCheckChangeGoodsForMoney skips this amount check.
                if (!Bill.ContainsKey("hasCheckChangeGoodsForMoney") && AppUtils.CheckUserConfig("sysdata", "BackMoney", "") == "1") {
                    int result_ = 0;
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    result_ = _dbHelper.ExecuteReturnValueProcedure("CanChangeGoodsBtypeTotal");
                    if (result_ < 0) {
                        if (backflag2 == "1") {
                            if (result_ == -2) {
                                throw VchCheckException.CreateChangeGoodsConfirmMoney("单据退货金额大于可退货金额，不允许退换货，是否继续？");
                            }
                        } else {
                            if (result_ == -2) {
                                throw VchCheckException.CreateChangeGoodsMsg("单据退货金额大于可退货金额，不允许退换货，不能过账！");
                            }
                        }
                    }
                }
                // The quantity check follows the same pattern as the amount check, but it also
                // names the returned products. A bill that carries hasCheckChangeGoodsForCount
                // skips it, and only a return of -2 raises.
                if (!Bill.ContainsKey("hasCheckChangeGoodsForCount") && AppUtils.CheckUserConfig("sysdata", "BackCount", "") == "1") {
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    int _ProcedureReturnValue_ = 0;
                    IHashObjectList billPtypeResult = _dbHelper.ProcedureSelectAndReturnValue("CanChangeGoodsBtypeQty", out _ProcedureReturnValue_);
                    if (_ProcedureReturnValue_ < 0) {
                        string NotAllowChangeGoodsptype = "";
                        BaseInfoUtils ptype = new BaseInfoUtils("ptype");
                        foreach (IHashObject row in billPtypeResult) {
                            IHashObject billPtypeRow;
                            billPtypeRow = row;
                            NotAllowChangeGoodsptype += ptype.GetBaseInfoValue(billPtypeRow.GetValue<string>("ptypeid"), "pfullname") + "\n";
                        }
                        if (backflag2 == "1") {
                            if (_ProcedureReturnValue_ == -2) {
                                throw VchCheckException.CreateChangeGoodsConfirmCount("以下商品数量超过可退换货额，不允许退换货，是否继续？" + "\n" + NotAllowChangeGoodsptype);
                            }
                        } else {
                            if (_ProcedureReturnValue_ == -2) {
                                throw VchCheckException.CreateChangeGoodsMsg("以下商品数量超过可退换货额，不允许退换货，不能过账！" + "\n" + NotAllowChangeGoodsptype);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 审核复核变化单据属性值
        /// </summary>
        /// <param name="Bill"></param>
        /// <param name="backflag"></param>
        /// <param name="isJMS"></param>
        private void ChangeBillSet(IHashObject Bill, string backflag, bool isJMS) {
            #region 零售退货统计退回数量
            //2.0.2.021 现款现金收款单和现款现金付款单不单独修改零售单退货金额和数量
            if (backflag == "1" && !isJMS && (_VchType == "11" || _VchType == "24" || _VchType == "222")) {
                //零售退单有金额，但是零售单没有金额时，不执行
                if (AppUtils.CheckUserConfig("sysdata", "BackMoney", "") == "1") {
                    //2.0.2.039 使用ExecuteReturnValueProcedure过程方法
                    _dbHelper.ExecuteReturnValueProcedure("GetBtypeChangeGoodsTotal", Bill.GetValue<int>("vchcode", 0));
                }
                if (AppUtils.CheckUserConfig("sysdata", "BackCount", "") == "1") {
                    //2.0.2.039 使用ExecuteReturnValueProcedure过程方法
                    _dbHelper.ExecuteReturnValueProcedure("GetBtypeChangeGoodsQty", Bill.GetValue<int>("vchcode", 0));
                }
            }
            // This block calls the quantity procedure before the amount procedure, the reverse of
            // the order in the block above.
            if (backflag == "1" && !isJMS && (_VchType == "24" || _VchType == "45" || _VchType == "234")) {
                if (AppUtils.CheckUserConfig("sysdata", "BackCount", "") == "1") {
                    _dbHelper.ExecuteReturnValueProcedure("SetChangeGoodsBtypeRetQty", Bill.GetValue<int>("vchcode", 0));
                }
                if (AppUtils.CheckUserConfig("sysdata", "BackMoney", "") == "1") {
                    _dbHelper.ExecuteReturnValueProcedure("SetChangeGoodsBtypeRetTotal", Bill.GetValue<int>("vchcode", 0));
                }
            }
            #endregion
        }

        #endregion

        #region 检查单据

        /// <summary>
        /// 对单据整单信息的检查
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveCheckBillIndex(IHashObject Bill) {
            //检查后台表是不是存在
            VchServiceUtils_BillCheck.CheckTable(_dbHelper);
            //检查单据状态
            VchServiceUtils_BillCheck.CheckBillState(_dbHelper, Bill, this);
            //检查单据日期是否合法
            VchServiceUtils_BillCheck.CheckDate(_dbHelper, Bill);
            //2015-10-15 检查单据的编码问题
            VchServiceUtils_BillCheck.CheckNumber(_dbHelper, Bill);
            //检查往来单位是否符合规则
            VchServiceUtils_BillCheck.CheckArap(_dbHelper, Bill);
            //检查经手人是否符合合同要求的规则
            VchServiceUtils_BillCheck.CheckEtype(_dbHelper, Bill);
            //检查出账账户是否符合合同规则
            VchServiceUtils_BillCheck.CheckDtype(_dbHelper, Bill);
            //检查该操作员权限
            VchServiceUtils_BillCheck.CheckOpTypeLimit(_dbHelper, this._VchType, Bill);

            #region 检查单据必录项
            // InitializeHead is called before InfoHeadField is read from _Service.Context.
            InitializeHead();
            //单据Head中必须包含字段
            IHashObjectList headFields = (IHashObjectList)_Service.Context["InfoHeadField"];
            // With no head-field list, the method returns here and also skips CheckVip and the
            // unique-goods check below.
            if (headFields == null) return;
            foreach (IHashObject field in headFields) {
                // A field is skipped only when it is both empty on the bill and optional
                // (mustinput 0). A field that is filled in, or is required, goes on to the
                // name-based checks.
                if (String.IsNullOrEmpty(Bill.GetValue<string>(field.GetValue<string>("datafield"))) && field.GetValue<int>("mustinput") == 0) {
                    continue;
                }
                //单据处理
                switch (field["name"].ToString().ToLower()) {
                    //2015-09-10 增加对分支机构的检查
                    case "bctype":
                    // Field names are compared in lower case; names not listed here are not
                    // checked.
                    case "bctype2":
                        VchServiceUtils_BillCheck.CheckBranch(_dbHelper, Bill, field);
                        break;
                    case "btype":
                        VchServiceUtils_BillCheck.CheckBtype(_dbHelper, Bill, field);
                        break;
                    case "ktype":
                    case "ktype2":
                        VchServiceUtils_BillCheck.CheckKtype(_dbHelper, Bill, field);
                        break;
                    default:
                        break;
                }
            }
            #endregion

            //2.0.2.033 检查会员卡一致性syscon查出会员是否启用、syscon是否启
            //用会员卡账户一致性检查，以及单据是否会员类和储值类单据，这两项条满足时才检查
            VchServiceUtils_BillCheck.CheckVip(_dbHelper, Convert.ToInt32(_VchType), Bill);

            #region 参数化验证唯一商品是否被当前单据操作
            // Each unique-goods row is checked only when the bill has UniqueList, unique
            // management is on, and draft is not "4". A missing vchcode is passed as "0", so a new
            // bill is checked against no saved bill number.
            if (Bill.ContainsKey("UniqueList") && VchServiceUtils.UseUniqueManageType && Bill.GetValue<string>("draft", "0") != "4") {//是否参数化
                IList details = (IList)Bill["UniqueList"];
                string typeid;
                string CheckResult = "";
                int colorid = 0;
                int sizeid = 0;
                string code;
                foreach (IHashObject rowData in details) {
                    typeid = rowData.GetValue<string>("ptypeid");
                    colorid = rowData.GetValue<int>("colorid");
                    sizeid = rowData.GetValue<int>("sizeid");
                    code = rowData.GetValue<string>("code");
                    //检查单据是否有出库单
                    bool resultTmp = VchServiceUtils.CheckUniqueHasOut(Bill.GetValue<string>("vchcode", "0"), _VchType, Bill.GetValue<string>("bctypeid", ""), Bill.GetValue<string>("bctypeid2", ""), Bill.GetValue<string>("btypeid"), typeid, colorid, sizeid, code, out CheckResult);
                    VchServiceUtils.CheckError(resultTmp, CheckResult);
                }

            }
            #endregion
        }

        /// <summary>
        /// 检查最低售价，储存过程实现较好，因为前台没有计算历史价的过程
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void CheckPtypeMinPrice(IHashObject Bill) {
            // Only savetag 1 is checked. vchType comes from the bill's own "vchtype" field and
            // picks the detail list, while the enable check below uses the service's _VchType.
            if (Bill.GetValue<int>("savetag") != 1) return;
            int vchType = Bill.GetValue<int>("vchtype");
            if (!VchServiceUtils_VchSet.CheckVch_IsCheckMinPrice(_VchType)) return;
            // The aggregate yields one row, with tip taken from syscon order 144 and audit from
            // order 145.
            IHashObject result = _dbHelper.SelectFirstRow("SELECT MAX(CASE [order] WHEN 144 THEN [stats] ELSE 0 END)  AS 'tip',MAX(CASE [order] WHEN 145 THEN [stats] ELSE 0 END) AS 'audit' FROM dbo.SysCon WHERE [Order] IN (144,145) ");
            if (result == null) return;
            int audit = result.GetValue<int>("audit");
            int tip = result.GetValue<int>("tip");
            //构造商品串
            StringBuilder builder = new StringBuilder();
            // This builds a quoted IN list with single quotes doubled. For example, type ids A1
            // and O'K give ('A1','O''K'). A null id becomes an empty string.
            builder.Append("(");
            if (vchType == 24) {
                IList details = (IList)Bill["details2"];
                foreach (var item in details) {
                    IHashObject rowPtype = (IHashObject)item;
                    if (builder.Length > 1) {
                        builder.Append(",");
                    }
                    builder.Append("'");
                    builder.Append((rowPtype.GetValue<string>("typeid") ?? "").Replace("'", "''"));
                    builder.Append("'");
                }
            } else {
                IList details = (IList)Bill["details"];
                foreach (var item in details) {
                    IHashObject rowPtype = (IHashObject)item;
                    if (builder.Length > 1) {
                        builder.Append(",");
                    }
                    builder.Append("'");
                    builder.Append((rowPtype.GetValue<string>("typeid") ?? "").Replace("'", "''"));
                    builder.Append("'");
                }
            }
            builder.Append(")");
            //读取商品最低售价
            IHashObjectList PtypeInfo = _dbHelper.Select(" select typeid,MininumPrice from Ptype where typeid in " + builder.ToString() + " ");

            // audit takes precedence over tip. When both are 1, the check runs in blocking mode
            // (promptOrAudit false); when neither is 1, the queried prices are not used.
            if (audit == 1) {
                IList details = null;
                if (vchType == 24) details = (IList)Bill["details2"];
                else details = (IList)Bill["details"];
                // The price query has already run at this point, so an empty detail list only
                // skips the comparison.
                if (details == null || details.Count == 0) return;
                ComparePtypeMinPrice(details, PtypeInfo, vchType, false, Bill.GetValue<int>("PtypeMiniNumCheckIndex", -1));
            } else if (tip == 1) {
                IList details = null;
                if (vchType == 24) details = (IList)Bill["details2"];
                else details = (IList)Bill["details"];
                if (details == null || details.Count == 0) return;
                ComparePtypeMinPrice(details, PtypeInfo, vchType, true, Bill.GetValue<int>("PtypeMiniNumCheckIndex", -1));
            }
        }

        /// <summary>
        /// 比较单据明细与商品档案上的最低售价
        /// </summary>
        /// <param name="details"></param>
        /// <param name="PtypeInfo"></param>
        /// <param name="BillType"></param>
        /// <param name="promptOrAudit"></param>
        public virtual void ComparePtypeMinPrice(IList details, IHashObjectList PtypeInfo, int BillType, bool promptOrAudit, int checkIndex) {
            string retString = "";
            int billRowCount = 0;
            // billRowCount is still 0 here, so the whole comparison runs only for a negative
            // checkIndex, such as the -1 default from PtypeMiniNumCheckIndex. An index of 0 or
            // more skips every row.
            if (checkIndex < billRowCount) {
                foreach (HashObject rowdata in details) {
                    IList colorQty = (IList)rowdata[VchServiceUtils_CSDataField.DF_ColorQty];
                    foreach (HashObject sizeQty in colorQty) {
                        // For types 12 and 100, entries with negative qty are skipped before
                        // billRowCount advances, so they take no row number.
                        if ((_VchType == "12" || _VchType == "100") && sizeQty.GetValue<decimal>("qty") < 0) continue;
                        foreach (HashObject ptypedata in PtypeInfo) {
                            string GoodsId = rowdata.GetValue<string>("typeid");
                            if (ptypedata.GetValue<string>("typeid") != GoodsId) continue;
                            // Each color-quantity entry is compared with its product's minimum
                            // price. For example, with price 100, discountprice 80 and
                            // MininumPrice 90, 90 > 80 throws.
                            if (ptypedata.GetValue<decimal>("mininumprice") > GetMinPrice(rowdata)) {
                                if (BillType == 24) {
                                    if (promptOrAudit) {
                                        retString = "下表格第" + (billRowCount + 1) + "行商品：" +
                                                    rowdata.GetValue<string>("fullname", "") +
                                                    "单价低于最低售价！\n";
                                    } else {
                                        retString = "下表格第" + (billRowCount + 1) + "行商品：" +
                                                    rowdata.GetValue<string>("fullname", "") +
                                                    "单价低于最低售价,不能过账！\n";
                                    }
                                } else {
                                    if (promptOrAudit) {
                                        retString = "表格第" + (billRowCount + 1) + "行商品：" +
                                                    rowdata.GetValue<string>("fullname", "") +
                                                    "单价低于最低售价！\n";
                                    } else {
                                        retString = "表格第" + (billRowCount + 1) + "行商品：" +
                                                    rowdata.GetValue<string>("fullname", "") +
                                                    "单价低于最低售价，不能过账！\n";
                                    }
                                }
                                // The first offending entry throws. The flag is 1 for prompt mode
                                // and 0 for blocking mode, and the zero-based entry index goes
                                // with it.
                                throw VchCheckException.CreatePtypeMininumMsg(retString, promptOrAudit ? 1 : 0, billRowCount);
                            }
                        }
                        // The counter counts color-quantity entries, not detail rows. Details with
                        // 2 colors and then 1 color are numbered 0, 1 and 2.
                        billRowCount++;
                    }
                }
            }
        }


        /// <summary>
        /// 获取最低价格
        /// </summary>
        /// <param name="rowdata"></param>
        /// <returns></returns>
        private decimal GetMinPrice(IHashObject rowdata) {
            // price defaults to 0 when missing. discountprice is used only when the key exists and
            // is lower, so the result is the smaller of the two.
            decimal minPrice = rowdata.GetValue<decimal>("price", 0);
            if (rowdata.ContainsKey("discountprice") && rowdata.GetValue<decimal>("discountprice") < minPrice) minPrice = rowdata.GetValue<decimal>("discountprice");
            return minPrice;
        }

        /// <summary>
        /// 对单据明细信息的检查
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveCheckBillDetail(IHashObject Bill) {
            string retString = "";
            // The minimum-price check runs first, so its exception ends the method before any row
            // below is checked or changed.
            CheckPtypeMinPrice(Bill);
            if (Bill.ContainsKey("details2") && Bill["details2"] != null) {
                int billRowCount = 0;
                foreach (HashObject rowdata in Bill.GetValue<IList>("details2")) {
                    // Rows with no typeid are skipped and do not advance billRowCount.
                    if (String.IsNullOrEmpty(rowdata.GetValue<string>("typeid"))) continue;
                    VchServiceUtils_BillCheck.CheckPtype(_dbHelper, int.Parse(_VchType), rowdata, "下表格", billRowCount);

                    // tax_total is copied into salemoney on each color entry and on each size
                    // entry. This changes the bill object that SaveBill later writes.
                    foreach (HashObject colorQty in (IList)rowdata[VchServiceUtils_CSDataField.DF_ColorQty]) {
                        colorQty["salemoney"] = colorQty.GetValue<decimal>("tax_total");
                        foreach (HashObject sizeQty in (IList)colorQty[VchServiceUtils_CSDataField.DF_SizeQty]) {
                            sizeQty["salemoney"] = sizeQty.GetValue<decimal>("tax_total");
                        }
                    }

                    billRowCount++;
                    //2.0.2.039 商品编号mypetid不再查询，因为某种情况ptype没有关联mypetid表，查询出错
                }
                //检查商品成本价
                int sysconvalue = 0;
                // The cost-price check applies to type 24 with savetag "1" only when syscon order
                // 109 has stats 1 and the bill has not already passed under bctypeid2.
                if (_VchType == "24" && Bill.GetValue<string>("savetag") == "1") {
                    sysconvalue = _dbHelper.ExecuteIntSQL("select 1 from syscon  where [order]=109 and  stats=1");
                    if (sysconvalue == 1) {
                        if (!VchServiceUtils.CheckBillHavePass(Bill.GetValue<int>("vchcode"), _VchType, Bill.GetValue<string>("bctypeid2"))) {
                            int j = 0;
                            foreach (HashObject rowdata in (IList)Bill["details2"]) {
                                if (String.IsNullOrEmpty((string)rowdata["typeid"])) continue;
                                IList colorqtys = (IList)rowdata[VchServiceUtils_CSDataField.DF_ColorQty];
                                int i;
                                for (i = 0; i < colorqtys.Count; i++) {
                                    // Only entries whose index j is above the bill's checkindex
                                    // are compared, so entries at or below it are not rechecked.
                                    if (Bill.GetValue<int>("checkindex") < j) {
                                        // The cost is the price on the first goodsstocks row,
                                        // ordered by goodsorder, for this product and ktypeid2.
                                        // When no stock row exists, there is nothing to compare.
                                        IHashObject row = _dbHelper.SelectFirstRow("select top 1 price from goodsstocks where ptypeid='" + (rowdata.GetValue<string>("typeid") ?? "").Replace("'", "''") + "' and ktypeid='" + (Bill.GetValue<string>("ktypeid2") ?? "").Replace("'", "''") + "'  order by goodsorder");
                                        if (row != null) {
                                            decimal rowPrice = row.GetValue<decimal>("price");
                                            decimal price = rowdata.GetValue<decimal>("price");
                                            // A zero or negative stock price never triggers the
                                            // confirm. The confirm carries j so the client can
                                            // point at that entry.
                                            if (rowPrice > 0 && price < rowPrice) {
                                                throw VchCheckException.CreateBillConfirm("下表格第" + (j + 1) + "行商品：" + rowdata.GetValue<string>("fullname", "") + "单价低于成本价！\n", j);
                                            }
                                        }
                                    }
                                    j++;
                                }
                                // The for loop always ends with i equal to Count, so j-- and j++
                                // cancel out and j advances once per color entry. For 3 colors, j
                                // goes 0→3, then 2, then 3. For 0 colors, j stays the same.
                                if (i == colorqtys.Count) {
                                    //日>1份 当同一个商品有多个颜色时
                                    j--;
                                }
                                j++;
                            }
                        }
                    }
                }
                // Once the lower table exists, rows of the main details are labeled with this
                // upper-table prefix; without it, they get no prefix.
                retString = "上表格";
            }
            if (Bill.ContainsKey("details") && Bill["details"] != null) {
                int billRowCount = 0;
                foreach (HashObject rowdata in Bill.GetValue<IList>("details")) {
                    if (String.IsNullOrEmpty(rowdata.GetValue<string>("typeid"))) continue;
                    VchServiceUtils_BillCheck.CheckPtype(_dbHelper, int.Parse(_VchType), rowdata, retString, billRowCount);

                    foreach (HashObject colorQty in (IList)rowdata[VchServiceUtils_CSDataField.DF_ColorQty]) {
                        colorQty["salemoney"] = colorQty.GetValue<decimal>("tax_total");
                        foreach (HashObject sizeQty in (IList)colorQty[VchServiceUtils_CSDataField.DF_SizeQty]) {
                            sizeQty["salemoney"] = sizeQty.GetValue<decimal>("tax_total");
                        }
                    }

                    billRowCount++;
                    //2.0.2.039 商品编号mypetid不再查询，因为某种情况ptype没有关联mypetid表，查询出错
                }
                //检查商品成本价
                int sysconvalue = 0;
                // The main-details cost check covers types 11, 12 and 222 under the same syscon
                // 109 switch. Type 222 looks up passing under bctypeid2 and stock under ktypeid2;
                // other types use bctypeid and ktypeid.
                if (Bill.GetValue<string>("savetag") == "1" && (_VchType == "11" || _VchType == "12" || _VchType == "222")) {
                    sysconvalue = _dbHelper.ExecuteIntSQL("select 1 from syscon  where [order]=109 and  stats=1");
                    if (sysconvalue == 1) {
                        if (!VchServiceUtils.CheckBillHavePass(Bill.GetValue<int>("vchcode"), _VchType, _VchType == "222" ? Bill.GetValue<string>("bctypeid2") : Bill.GetValue<string>("bctypeid"))) {
                            int j = 0;
                            foreach (HashObject rowdata in (IList)Bill["details"]) {
                                if (String.IsNullOrEmpty((string)rowdata["typeid"])) continue;
                                IList colorqtys = (IList)rowdata[VchServiceUtils_CSDataField.DF_ColorQty];
                                int i;
                                for (i = 0; i < colorqtys.Count; i++) {
                                    if (Bill.GetValue<int>("checkindex") < j) {
                                        string ktypeid = Bill.GetValue<string>("ktypeid");
                                        if (_VchType == "222") {
                                            ktypeid = Bill.GetValue<string>("ktypeid2");
                                        }
                                        IHashObject row = _dbHelper.SelectFirstRow("select top 1 price from goodsstocks where ptypeid='" + (rowdata.GetValue<string>("typeid") ?? "").Replace("'", "''") + "' and ktypeid='" + (ktypeid ?? "").Replace("'", "''") + "'  order by goodsorder");
                                        if (row != null) {
                                            decimal rowPrice = row.GetValue<decimal>("price");
                                            decimal pricetax = rowdata.GetValue<decimal>("price");
                                            if (rowPrice > 0 && pricetax < rowPrice) {
                                                // The message has no table prefix, and j counts
                                                // color entries the same way as in the lower-table
                                                // loop.
                                                throw VchCheckException.CreateBillConfirm("第" + (j + 1) + "行商品：" + rowdata.GetValue<string>("fullname", "") + "单价低于成本价！\n", j);
                                            }
                                        }
                                    }
                                    j++;
                                }
                                if (i == colorqtys.Count) {
                                    //日>1份 当同一个商品有多个颜色时
                                    j--;
                                }
                                j++;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
