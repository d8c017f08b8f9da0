/*
 * Validates a bill before it is saved, saved as a draft or posted. Each public method reads fields
 * from the bill hash, such as vchcode, savetag, vchtype, draft and the branch, partner, stock,
 * handler or product ids, and checks them against tables, table functions or stored procedures
 * through the caller's DbHelper. Failures go through VchServiceUtils.CheckError or
 * AppUtils.CheckError, or through a thrown VchCheckException built by CreateReCode or
 * CreateReArap. The savetag value decides which checks apply, with "1" meaning posting, and user
 * id "00000" skips several of the permission checks. Text ids read from the bill pass through
 * EscapeSql before they are put into SQL, messages use labels cleaned by GetControlLabel, and only
 * CheckGoodsVirtual opens its own connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Galbenia.XiWa;
//  单据对象中的字段有哪些是模型中要使用到的，哪些是业务逻辑处理中要使用到的

using Galbenia.Web.Script;
using CarpaServer.AC;


namespace CarpaServer.vch
{
    /// <summary>
    /// 单据服务的基础工具类，
    /// </summary>
    public static class VchServiceUtils_BillCheck
    {
        #region 单据保存各检测项

        /// <summary>
        /// Returns true for a DateTime and for any other value that Convert.ToDateTime accepts.
        /// Null gives false without trying, and any conversion exception, for example from "abc" or
        /// "", is swallowed and gives false.
        /// </summary>
        public static bool CheckIsDate(object Value)
        {
            if (Value == null)
                return false;
            else if (Value is DateTime)
                return true;
            else
            {
                try
                {
                    DateTime dt = Convert.ToDateTime(Value);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 检查单据状态
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">当前单据信息</param>
        /// <param name="BillService">单据服务对象</param>
        public static void CheckBillState(DbHelper dbHelper, IHashObject Bill, object BillService)
        {
            // 如果单据包含vchcode才需要检查单据状态，没有vchcode表示是新的单据
            var vchcode = Bill.GetValue<int>("vchcode", 0);
            // A vchcode of 0 or a missing vchcode means the bill has not been stored yet, so no
            // saved row exists that could block it.
            if (vchcode > 0)
            {
                var strWhere = "";
                // The index table is chosen by the runtime type of the service object: order
                // services read DlyNdxOrder, GoodsBillService_70 reads DlyNdxChecked, and any
                // other service reads DlyNdx.
                if (BillService is OrderBillServiceBase)
                    strWhere = "DlyNdxOrder";
                else if (BillService is GoodsBillService_70)
                    strWhere = "DlyNdxChecked";
                else
                    strWhere = "DlyNdx";

                // 检查单据状态
                var sqlCheckState = string.Format("Select * From {1} Where vchcode={0}",
                    vchcode,
                    strWhere
                    );
                IHashObject rowBillInfo = dbHelper.SelectFirstRow(sqlCheckState);
                // A missing row means the bill was deleted, and a draft value of 2 marks it as
                // already posted; either case stops processing.
                VchServiceUtils.CheckError(rowBillInfo == null, "单据已被删除，无法继续处理！");
                VchServiceUtils.CheckError(rowBillInfo.GetValue<int>("draft") == 2, "单据已经过账，无法继续处理！");
                //待审核单据不能过账and重新保存草稿
                if (strWhere == "DlyNdxOrder" || strWhere == "DlyNdx")
                {
                    //检查单据是否处于审核单中且是否已经审核通过，一旦处于审核中且没有审核通过，则不能过账
                    var sqlCheckAuditState = string.Format("SELECT 1 FROM AuditingBill WHERE VchCode={0} and ifaudit=0  And BillIndexType={1}",
                       vchcode, (strWhere == "DlyNdx" ? "1" : "0"));
                    // The audit lookup runs only for DlyNdxOrder and DlyNdx. BillIndexType is 1
                    // for DlyNdx and 0 for the order table, and ifaudit=0 keeps only entries not
                    // yet approved, so the query yields 1 when the bill is still waiting for
                    // audit.
                    int nIsAudit = dbHelper.ExecuteIntSQL(sqlCheckAuditState);
                    // A savetag of "1" picks the message about posting; any other savetag gets the
                    // message about saving the draft again.
                    VchServiceUtils.CheckError(nIsAudit == 1, (Bill.GetValue<string>("savetag") == "1" ? "待审核单据不能过账！" : "待审核单据不能重新保存草稿"));
                }
            }
        }

        /// <summary>
        /// 检查单据日期
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">当前单据信息</param>
        public static void CheckDate(DbHelper dbHelper, IHashObject Bill)
        {
            // The same-day rule applies only when posting (savetag "1") and only when auditstate
            // is not 1.
            if (Bill.GetValue<string>("savetag") == "1" && Bill.GetValue<int>("auditstate", 0) != 1)
            {
                //检查是否强制单据日期与系统当前日期一致
                var vchtype = Bill.GetValue<string>("vchtype");
                bool bCheckCfg = VchServiceUtils_Config.GetGZSDJRQBXYDQRQXTConfig(Bill.GetValue<string>("vchtype"));
                // Vchtype 230 is exempt. The date is compared with DateTime.Today, so a bill dated
                // yesterday fails whenever GetGZSDJRQBXYDQRQXTConfig returns true.
                VchServiceUtils.CheckError(bCheckCfg && vchtype != "230" && Bill.GetValue<DateTime>("date") != DateTime.Today, "系统配置单据日期必须与当前日期一致！");
            }

            // 过账的时候检查单据日期必须在财务年内
            if (Bill.GetValue<string>("savetag") == "1" || Bill.GetValue<string>("savetag") == "4")
            {
                // For savetag "1" or "4", FZDataCheck_BS receives the vchtype, the date as text
                // from AppUtils.DateToStr, and the branch id. Only the return value -12 is handled
                // here; any other value lets the save continue.
                var nResult = dbHelper.ExecuteReturnValueProcedure("FZDataCheck_BS",
                    Bill.GetValue<string>("vchtype"),
                        AppUtils.DateToStr(Bill.GetValue<DateTime>("date")),
                        Bill.GetValue<string>("bctypeid")
                );
                VchServiceUtils.CheckError(nResult == -12, "月结存或开账日期之前，不能过账！");
            }
        }


        /// <summary>
        /// 检查单据编号
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">当前单据信息</param>
        public static void CheckNumber(DbHelper dbHelper, IHashObject Bill)
        {
            string strNumber = Bill.GetValue<string>("number", "");
            // A missing number defaults to "", so the length rule also covers bills without a
            // number; 40 characters pass and 41 fail.
            VchServiceUtils.CheckError(strNumber.Length > 40, "单据编号长度超出定义的40字符！");

            // 保存的时候检查单据编号是否重复
            var opertag = Bill.GetValue<string>("savetag", "0");
            // The duplicate check runs only for savetag "0" or "1", where a missing savetag counts
            // as "0". It is skipped when the bill carries a nonzero checknumber flag.
            if ((opertag == "1" || opertag == "0")
                && Bill.GetValue<int>("checknumber", 0) == 0)
            {
                IHashObject sysdata = new HashObject();
                // FZGetVchNumber receives the fixed arguments 1 and 0, the bill's vchcode, the
                // number and an empty string, and reports back through output parameters. An
                // szNumber of "1" is read as a duplicate.
                var nResult = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetVchNumber", out sysdata, 1, 0, Bill.GetValue<int>("vchcode", 0), strNumber, "");
                
                if (sysdata["szNumber"].ToString() == "1")
                {
                    // CreateReCode is given the savetag together with a message that names the
                    // duplicate number.
                    throw VchCheckException.CreateReCode("系统数据库中已经存在与 [ " + Bill.GetValue<string>("number", "") + " ] 相同编号的单据", opertag);
                }
            }
        }

        /// <summary>
        /// 检查单据销售类型权限
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="VchType">单据类型</param>
        /// <param name="Bill">单据对象</param>
        public static void CheckOpTypeLimit(DbHelper dbHelper, string VchType, IHashObject Bill)
        {
            // Only vchtypes 211, 212, 218, 4 and 66 are checked, and user id "00000" bypasses the
            // whole check.
            if ((VchType == "211" || VchType == "212" || VchType == "218" || VchType == "4" || VchType == "66") && AppUtils.UserInfo.UserID != "00000")
            {
                var strModuleId = VchServiceUtils_Limit.GetModuleIdFromVchType(dbHelper, VchType);
                var strSql = "select * from EmployeePower where etypeid='{0}' and ModuleId='{1}'";
                // Loads every EmployeePower row for the current user and the module derived from
                // the vchtype; the rows are scanned below.
                var dt = dbHelper.Select(string.Format(strSql, AppUtils.UserInfo.UserID, strModuleId));

                //获取操作员的单据操作授权
                bool can_operation = false;
                string power_right = "";
                string str = "";
                // phid 1 to 9 maps in order to action ids "125" to "133" and to the BillOperation
                // name used in the message. For example, phid 4 needs action "128" and reports
                // 销售收款. Any other phid leaves both strings empty, so only a row whose actionid is
                // "" could grant it.
                switch (Bill.GetValue<int>("phid"))
                {
                    case 1:
                        power_right = "125";
                        str = VchConfig.BillOperation.配货.ToString();
                        break;
                    case 2:
                        power_right = "126";
                        str = VchConfig.BillOperation.退货.ToString();
                        break;
                    case 3:
                        power_right = "127";
                        str = VchConfig.BillOperation.调配.ToString();
                        break;
                    case 4:
                        power_right = "128";
                        str = VchConfig.BillOperation.销售收款.ToString();
                        break;
                    case 5:
                        power_right = "129";
                        str = VchConfig.BillOperation.预收账款.ToString();
                        break;
                    case 6:
                        power_right = "130";
                        str = VchConfig.BillOperation.其他收款.ToString();
                        break;
                    case 7:
                        power_right = "131";
                        str = VchConfig.BillOperation.采购付款.ToString();
                        break;
                    case 8:
                        power_right = "132";
                        str = VchConfig.BillOperation.预付账款.ToString();
                        break;
                    case 9:
                        power_right = "133";
                        str = VchConfig.BillOperation.其他付款.ToString();
                        break;
                }
                foreach (IHashObject dr in dt)
                {
                    // One matching row is enough, so the scan stops at the first match.
                    if (dr.GetValue<string>("actionid") == power_right)
                    {
                        can_operation = true;
                        break;
                    }
                }
                if (!can_operation)
                {
                    // Without the right, vchtypes 218 and 212 still pass when draft is 4; every
                    // other case fails with the business type named in the message.
                    if ((Bill.GetValue<int>("vchtype") == 218 || Bill.GetValue<int>("vchtype") == 212) && Bill.GetValue<int>("draft") == 4)//批发销售单草稿可以修改
                    {
                        can_operation = true;
                    }
                    else
                    {
                        VchServiceUtils.CheckError(true, string.Format("业务类型：{0} 不在当前操作员权限范围内！", str));
                    }
                }
            }
        }



        /// <summary>
        /// 检查单据往来账款额度
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">单据对象</param>
        public static void CheckArap(DbHelper dbHelper, IHashObject Bill)
        {
            string sqlView;
            decimal totalQc, totalHb;
            IHashObject dtView;
            string btypeid = Bill.GetValue<string>("btypeid");     //往来单位
            string branchId = Bill.GetValue<string>("bctypeid");   //营业机构
            string bctypeId2 = Bill.GetValue<string>("bctypeid2");   //营业机构2
            // An empty btypeid means the bill has no trading partner, so there is no balance to
            // compare.
            if (btypeid == "")
                return;

            var strVchType = Bill.GetValue<string>("vchtype");

            // The credit check runs only when posting (savetag "1") with checkArap set to 1.
            // Vchtypes other than 34, 11, 222 and 24 are not checked.
            if (Bill.GetValue<string>("savetag", "0") == "1" && Bill.GetValue<int>("checkArap", 0) == 1)
            {
                if (strVchType == "34")
                {

                    // This is the payable side for vchtype 34. The query sums aptotal minus
                    // artotal over the partner's branchbtype rows for this branch, giving 0 when
                    // none join, and returns the partner's apwarnUp. If there is no btype row, no
                    // row comes back and the method returns.
                    sqlView = "select ISNULL(SUM(c.aptotal-c.artotal),0) as aptotal,b.apwarnUp as apwarnUp from btype b left join branchbtype c on b.typeid= c.btypeid  and c.branchid='" + EscapeSql(branchId) + "' where b.typeid='" + EscapeSql(btypeid) + "' group by b.apwarnUp";
                    dtView = dbHelper.SelectFirstRow(sqlView);
                    if (dtView == null)
                        return;
                    // A limit of zero or below means no limit is set, so nothing is compared.
                    if (dtView.GetValue<decimal>("apwarnup") <= 0)
                        return;
                    totalQc = dtView.GetValue<decimal>("aptotal");
                    // The prior balance is checked against the limit first, then the bill's
                    // ljysyftotal. Both failures throw CreateReArap with a message asking whether
                    // to continue posting. With apwarnup 5000, aptotal 6000 fails the first test;
                    // aptotal 3000 with ljysyftotal 5200 fails the second.
                    if (totalQc > dtView.GetValue<decimal>("apwarnup"))
                    {
                        throw VchCheckException.CreateReArap("对该供货单位的此前欠款已经超过了信用额度，是否继续过账");
                    }
                    totalHb = Bill.GetValue<decimal>("ljysyftotal");
                    if (totalHb > dtView.GetValue<decimal>("apwarnup"))
                    {
                        throw VchCheckException.CreateReArap("该供货单位已经超过了信用额度，是否继续过账");
                    }
                }
                else if (strVchType == "11" || strVchType == "222" || strVchType == "24")
                {
                    //加盟机构配货单的bctypeid不是总部的id，应该从btype找对应总部id
                    if (strVchType == "222")
                    {
                        // For vchtype 222 the partner becomes the btypeid linked to the bill's
                        // branch, and the balance is looked up under bctypeid2. If the branch row
                        // is missing, the original btypeid is kept, but the branch still switches.
                        IHashObject btyepeinfo = dbHelper.SelectFirstRow("select btypeid from branch where branchid='" + EscapeSql(branchId) + "'");
                        if (btyepeinfo != null)
                        {
                            btypeid = btyepeinfo.GetValue<string>("btypeid");
                        }
                        branchId = bctypeId2;
                    }

                    // The receivable side mirrors the payable query, using artotal minus aptotal
                    // and the aRwarnUp limit. For example, with arwarnup 10000 a prior balance of
                    // 12000 throws the first message, while a balance of 8000 with ljysyftotal
                    // 10500 throws the second.
                    sqlView = "select ISNULL(SUM(c.aRtotal-c.aptotal),0) as artotal,b.aRwarnUp as aRwarnUp from btype b left join branchbtype c on b.typeid= c.btypeid  and c.branchid='" + EscapeSql(branchId) + "' where b.typeid='" + EscapeSql(btypeid) + "' group by b.aRwarnUp";
                    dtView = dbHelper.SelectFirstRow(sqlView);
                    if (dtView == null)
                        return;
                    if (dtView.GetValue<decimal>("arwarnup") <= 0)
                        return;
                    totalQc = dtView.GetValue<decimal>("artotal");
                    if (totalQc > dtView.GetValue<decimal>("arwarnup"))
                    {
                        // The message names a franchise branch for vchtype 222 and a customer
                        // otherwise.
                        throw VchCheckException.CreateReArap("该" + (strVchType == "222" ? "加盟机构" : "客户") + "的此前欠款已经超过了信用额度，是否继续过账");
                    }
                    totalHb = Bill.GetValue<decimal>("ljysyftotal");
                    if (totalHb > dtView.GetValue<decimal>("arwarnup"))
                    {
                        throw VchCheckException.CreateReArap("该" + (strVchType == "222" ? "加盟机构" : "客户") + "已经超过了信用额度，是否继续过账");
                    }
                }
            }
        }

        /// <summary>
        /// 检查单据营业机构
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">单据信息对象</param>
        /// <param name="objHead">单据格式信息对象</param>
        public static void CheckBranch(DbHelper dbHelper, IHashObject Bill, IHashObject objHead)
        {
            // The value is read from the bill field named by objHead's datafield; for example,
            // datafield "bctypeid" reads Bill["bctypeid"]. The label is cleaned for use in
            // messages.
            string strLabel = GetControlLabel(objHead.GetValue<string>("label"));
            string strValue = EscapeSql(Bill.GetValue<string>(objHead.GetValue<string>("datafield")));
            // Only rows with deleted=0 are selected, so a deleted branch shows up as 不存在. A
            // nonzero sonnum marks a branch with children, and only leaf branches are accepted.
            string strSql = string.Format(@"select * from branch where deleted=0 and  branchid='{0}'", strValue);
            IHashObject dtBranch = dbHelper.SelectFirstRow(strSql);
            VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不存在！", strLabel));
            VchServiceUtils.CheckError(dtBranch.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", strLabel));
            VchServiceUtils.CheckError(dtBranch.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", strLabel));

            if (Bill.GetValue<string>("vchtype") == "12" || Bill.GetValue<string>("vchtype") == "100")
            {
                // For vchtypes 12 and 100 this range check applies to every user, including
                // "00000". A branch is in range only if it appears among the rows
                // FN_GetPowerRangeBCList returns for the current user with '%'. The blocks below
                // repeat the same test under other conditions.
                strSql = string.Format(" select 1 from FN_GetPowerRangeBCList('{0}','%') where branchid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtBranch = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }

            //管理员不受权限限制
            if (AppUtils.UserInfo.UserID != "00000" && objHead.ContainsKey("tag") && !objHead.GetValue<string>("tag").Contains("|OPERATORID=00000")
                && Bill.GetValue<string>("draft") != "4" && (Bill.GetValue<string>("vchtype") == "212" || Bill.GetValue<string>("vchtype") == "218" || Bill.GetValue<string>("vchtype") == "221" || Bill.GetValue<string>("vchtype") == "222" || Bill.GetValue<string>("vchtype") == "223" || Bill.GetValue<string>("vchtype") == "234"))
            {
                //权限检查
                strSql = string.Format(" select 1 from FN_GetPowerRangeBCList('{0}','%') where branchid='{1}'", AppUtils.UserInfo.UserID, strValue);
                // This block applies to non-administrators on vchtypes 212, 218, 221, 222, 223 and
                // 234 when draft is not "4". It also requires objHead to have a tag that lacks
                // "|OPERATORID=00000"; a head with no tag key skips it.
                dtBranch = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
            // For drafts (draft "4") of vchtypes 212, 218, 224 and 232, only the field whose name
            // is bctype is range-checked, compared case-insensitively.
            if (AppUtils.UserInfo.UserID != "00000" && Bill.GetValue<string>("draft") == "4" && objHead.GetValue<string>("name").ToLower() == "bctype" && (Bill.GetValue<string>("vchtype") == "212" || Bill.GetValue<string>("vchtype") == "218" || Bill.GetValue<string>("vchtype") == "224" || Bill.GetValue<string>("vchtype") == "232"))
            {
                //权限检查
                strSql = string.Format(" select 1 from FN_GetPowerRangeBCList('{0}','%') where branchid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtBranch = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
            //新增采购预付款区分预付供应商或预收加盟商权限
            if (AppUtils.UserInfo.UserID != "00000" && objHead.GetValue<string>("name").ToLower() == "bctype" && Bill.GetValue<string>("vchtype") == "230")//管理员不受权限限制
            {
                //权限检查
                strSql = string.Format(" select 1 from FN_GetPowerRangeBCList('{0}','%') where branchid='{1}'", AppUtils.UserInfo.UserID, strValue);
                // For vchtype 230, non-administrators get the bctype field range-checked whatever
                // the draft state.
                dtBranch = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
            //检查配货开单方权限        
            if (Bill.GetValue<string>("vchtype") != "211" || AppUtils.UserInfo.UserID == "00000")//管理员不受权限限制
                return;
            // The rest applies only to vchtype 211 for non-administrators, and only when the
            // PHSQLimit user config is not "0", which is also the default passed here.
            if (AppUtils.CheckUserConfig("sysdata", "PHSQLimit", "0") == "0") return;//取消配货审核控制
            //权限检查

            var vad = Bill.GetValue<int>("phid");
            // phid decides which side of a 211 bill is checked: the bctype field for 配货 and 调配,
            // and bctype2 for 退货. A call for any other field returns early, and other phid values
            // check nothing further.
            if (vad == (Int32)VchConfig.BillOperation.配货)
            {
                if (objHead.GetValue<string>("datafield") != "bctype")
                    return;
                strSql = string.Format(" select 1 from FN_GetPowerRangeBCList('{0}','%') where branchid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtBranch = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
            if (vad == (Int32)VchConfig.BillOperation.退货)
            {
                if (objHead.GetValue<string>("datafield") != "bctype2")
                    return;
                strSql = string.Format(" select 1 from FN_GetPowerRangeBCList('{0}','%') where branchid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtBranch = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
            if (vad == (Int32)VchConfig.BillOperation.调配)
            {
                if (objHead.GetValue<string>("datafield") != "bctype")
                    return;
                strSql = string.Format(" select 1 from FN_GetPowerRangeBCList('{0}','%') where branchid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtBranch = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBranch == null || dtBranch.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
        }

        /// <summary>
        /// 检测操作员
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="Bill"></param>
        /// <param name="datafield"></param>
        public static void CheckEtype(DbHelper dbHelper, IHashObject Bill, string datafield)
        {
            if (string.IsNullOrEmpty(datafield))
            {
                // A null or empty datafield falls back to etypeid, which the two-argument overload
                // relies on.
                datafield = "etypeid";
            }
            string strLabel = "经手人";
            string strValue = EscapeSql(Bill.GetValue<string>(datafield));
            // The administrator id "00000" can never be the handler, whoever is logged in.
            VchServiceUtils.CheckError(strValue == "00000", string.Format("{0}不能为管理员，请重选{0}后继续！", strLabel));
            string strSql = string.Format(@"select * from employee where typeid='{0}'", strValue);
            // The employee must exist, must not be deleted or stopped, and must be a leaf (sonnum
            // 0).
            IHashObject dtEtype = dbHelper.SelectFirstRow(strSql);
            VchServiceUtils.CheckError(dtEtype == null || dtEtype.Count == 0, string.Format("{0}不存在！", strLabel));
            VchServiceUtils.CheckError(dtEtype.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", strLabel));
            VchServiceUtils.CheckError(dtEtype.GetValue<int>("stop") != 0, string.Format("{0}已被停用！", strLabel));
            VchServiceUtils.CheckError(dtEtype.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", strLabel));
            if (Bill.GetValue<string>("vchtype") == "12" || Bill.GetValue<string>("vchtype") == "100")
            {
                // For vchtypes 12 and 100 the handler must also appear in FN_GetPowerRangeEList
                // for the current user.
                strSql = string.Format(" select 1 from FN_GetPowerRangeEList('{0}','%') where typeid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtEtype = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtEtype == null || dtEtype.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
        }

        /// <summary>
        /// Validates the default etypeid field.
        /// </summary>
        public static void CheckEtype(DbHelper dbHelper, IHashObject Bill)
        {
            CheckEtype(dbHelper, Bill, null);
        }

        /// <summary>
        ///检测出入库类别
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">单据对象</param>
        public static void CheckDtype(DbHelper dbHelper, IHashObject Bill)
        {




        }



        //检查完整性
        public static void CheckTable(DbHelper dbHelper)
        {
            // Nothing is checked unless AppUtils.DogFlag is "1".
            if (AppUtils.DogFlag != "1") return;

            // Reads four sysdata values into one row; the fourth column has no alias and is not
            // read below.
            IHashObject resultData = dbHelper.SelectFirstRow(@"select (select SubValue  from sysdata where SubName ='DogFlag') as dogflag,
                                                (select SubValue  from sysdata where SubName ='dogErrInfo') as errmsg,
                                                (select SubValue  from sysdata where SubName ='rSQL' ) as rsql,
                                                (select SubValue  from sysdata where SubName ='everyday' )");
            if (resultData == null)
            {
                // A missing row stops the save with a message about incomplete table structure.
                AppUtils.CheckError(true, "表结构不完整，不能保存！");
                return;
            }
            string dogFlag = resultData.GetValue<string>("dogflag");
            string errorMessage = "";
            // When the stored dogflag is "1", rsql and errmsg pass through ServerInfo.getInfo and
            // the resulting SQL is run, with any exception swallowed. CheckError(true, ...) then
            // runs with errorMessage in either outcome, and the message stays empty if getInfo
            // failed before assigning it.
            if (dogFlag == "1")
            {
                try
                {
                    string sql = resultData.GetValue<string>("rsql");
                    sql = global::ServerInfo.getInfo(sql, 1);
                    errorMessage = global::ServerInfo.getInfo(resultData.GetValue<string>("errmsg"), 1);
                    dbHelper.ExecuteIntSQL(sql);//执行一次查询，如果不成功就会抛异常，进入catch提示
                }
                catch
                {
                }
                AppUtils.CheckError(true, errorMessage);
            }
        }

        /// <summary>
        /// 检查往来单位
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">单据对象</param>
        /// <param name="objHead">往来单位对象字段对象</param>
        public static void CheckBtype(DbHelper dbHelper, IHashObject Bill, IHashObject objHead)
        {
            string strLabel = GetControlLabel(objHead.GetValue<string>("label"));
            string strValue = EscapeSql(Bill.GetValue<string>(objHead.GetValue<string>("datafield")));
            // This query does not filter on deleted, so a deleted partner reaches the explicit
            // 已被删除 message.
            string strSql = string.Format(@"select * from btype where typeid='{0}'", strValue);
            IHashObject dtBtype = dbHelper.SelectFirstRow(strSql);
            VchServiceUtils.CheckError(dtBtype == null || dtBtype.Count == 0, string.Format("{0}不存在！", strLabel));
            VchServiceUtils.CheckError(dtBtype.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", strLabel));
            // The stop flag is enforced only for typeids starting with "00002" or "00006", since
            // IndexOf == 0 is a prefix test; a stopped partner with any other prefix is accepted.
            // Only leaf partners pass.
            var strTypeId = dtBtype.GetValue<string>("typeid");
            //加this 终端允许选中途的客户 
            VchServiceUtils.CheckError((strTypeId.IndexOf("00002") == 0 || strTypeId.IndexOf("00006") == 0) && dtBtype.GetValue<int>("stop") != 0, string.Format("{0}已被停用！", strLabel));
            VchServiceUtils.CheckError(dtBtype.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", strLabel));

            if (Bill.GetValue<string>("vchtype") == "12" || Bill.GetValue<string>("vchtype") == "100")
            {
                // For vchtypes 12 and 100 the partner must appear in FN_GetPowerRangeBList for the
                // user, filtered with the fixed list '1,2,3,4,6,7'.
                strSql = string.Format(" select 1 from FN_GetPowerRangeBList('{0}','%','1,2,3,4,6,7') where typeid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtBtype = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtBtype == null || dtBtype.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
        }


        /// <summary>
        /// 检查批发仓库
        /// </summary>
        /// <param name="dbHelper">数据库操作对象</param>
        /// <param name="Bill">单据对象</param>
        /// <param name="objHead">批发仓库对象字段对象</param>
        public static void CheckKtype(DbHelper dbHelper, IHashObject Bill, IHashObject objHead)
        {
            string strLabel = GetControlLabel(objHead.GetValue<string>("label"));
            string strValue = EscapeSql(Bill.GetValue<string>(objHead.GetValue<string>("datafield")));
            // The stock row must exist, must not be deleted and must be a leaf.
            string strSql = string.Format(@"select * from stock where typeid='{0}'", strValue);
            IHashObject dtStock = dbHelper.SelectFirstRow(strSql);
            VchServiceUtils.CheckError(dtStock == null || dtStock.Count == 0, string.Format("{0}不存在！", strLabel));

            VchServiceUtils.CheckError(dtStock.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", strLabel));
            VchServiceUtils.CheckError(dtStock.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", strLabel));

            if (Bill.GetValue<string>("vchtype") == "12" || Bill.GetValue<string>("vchtype") == "100")
            {
                // Vchtypes 12 and 100 also require the stock to appear in
                // FN_GetPowerRangeStockList for the user, called with an empty second argument.
                strSql = string.Format(" select 1 from dbo.FN_GetPowerRangeStockList('{0}','') where typeid='{1}'", AppUtils.UserInfo.UserID, strValue);
                dtStock = dbHelper.SelectFirstRow(strSql);
                VchServiceUtils.CheckError(dtStock == null || dtStock.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLabel));
            }
        }



        /// <summary>
        /// Runs only when vipcardid is nonzero. The vchtype must allow VIP cards, and
        /// CheckVipCardInfo must return a non-negative returndata for the card number at this
        /// branch, with its returnmessage used as the error. A nonzero vippaytotal also requires
        /// the vchtype to allow stored-value payment.
        /// </summary>
        public static void CheckVip(DbHelper dbHelper, int nVchType, IHashObject Bill)
        {
            if (Bill.GetValue<int>("vipcardid", 0) != 0)
            {
                VchServiceUtils.CheckError(!VchServiceUtils_VchSet.CheckVch_IsNeedVip(nVchType), "当前单据不能使用Vip卡！");

                var checkSV_Param = new HashObject
                {
                    {"cardno",Bill.GetValue<string>("vipcardno")},
                    {"bctypeid",Bill.GetValue<string>("bctypeid")}
                };


                IHashObject result = Retail.StoreMoneyCard_InputMoneyService.CheckVipCardInfo(checkSV_Param);
                VchServiceUtils.CheckError(result.GetValue<int>("returndata") < 0, result.GetValue<string>("returnmessage"));

                if (Bill.GetValue<decimal>("vippaytotal", 0) != 0)
                {
                    VchServiceUtils.CheckError(!VchServiceUtils_VchSet.CheckVch_IsNeedVipPay(nVchType, Bill), "当前单据不支持储值支付！");
                }
            }
        }

        /// <summary>
        /// 如果是配稿/批零则检查商品编号和商品名称是否符合
        /// </summary>
        /// <param name="dbHelper">数据库对象</param>
        /// <param name="vchtype">单据类型</param>
        /// <param name="objRowData">行数据对象</param>
        /// <param name="strMsgPre">提示消息前缀</param>
        /// <param name="nRowIdx">行下标</param>
        public static void CheckPtype(DbHelper dbHelper, int vchtype, IHashObject objRowData, string strMsgPre, int nRowIdx)
        {
            // dtPType starts as an empty HashObject, so the first pass always queries ptype and
            // later passes reuse the row. This gives at most one ptype lookup per call.
            IHashObject dtPType = new HashObject();
            string strMsg = "";
            bool bCheckedColorId = false;

            // Vchtype 57 checks only the product itself. Its row number is the zero-based nRowIdx
            // plus one, so index 0 is reported as row 1.
            if (vchtype == 57)//门店批零单特殊处理
            {
                strMsg = string.Format("第{0}行，商品『{1}』", nRowIdx + 1, objRowData.GetValue<string>("fullname"));
                strMsg = strMsgPre + strMsg;
                if (dtPType == null || dtPType.Count == 0)
                {
                    dtPType = dbHelper.SelectFirstRow(string.Format(@"select * from ptype where typeid='{0}'", EscapeSql(objRowData.GetValue<string>("typeid"))));
                    VchServiceUtils.CheckError(dtPType == null || dtPType.Count == 0, string.Format("{0}不存在！", strMsg));
                    VchServiceUtils.CheckError(dtPType.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", strMsg));
                    VchServiceUtils.CheckError(dtPType.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", strMsg));
                    // The stored fullname must equal the row's fullname; a mismatch means the
                    // typeid now refers to a different product.
                    VchServiceUtils.CheckError(dtPType.GetValue<string>("fullname") != objRowData.GetValue<string>("fullname"), string.Format("{0}内部ＩＤ与商品名称不符，商品被改变，此行记录无效！", strMsg));
                }
                return;
            }
            // Other vchtypes walk the row's color list and then each color's size list, reporting
            // each size entry's __rowIndex as the row number.
            IList arrRowColorQty = objRowData.GetValue<IList>(VchServiceUtils_CSDataField.DF_ColorQty);
            foreach (IHashObject drColorItem in arrRowColorQty)
            {
                int colorId = drColorItem.GetValue<int>("colorid");
                // The flag is reset for each color, so the color test runs once per color, on that
                // color's first size entry.
                bCheckedColorId = false;
                IList arrRowSizeQty = drColorItem.GetValue<IList>(VchServiceUtils_CSDataField.DF_SizeQty);
                foreach (IHashObject drSizeItem in arrRowSizeQty)
                {
                    var vo = drSizeItem.GetValue<int>("__rowIndex");
                    strMsg = string.Format("第{0}行，商品『{1}』", vo, objRowData.GetValue<string>("fullname"));
                    strMsg = strMsgPre + strMsg;
                    if (dtPType == null || dtPType.Count == 0)
                    {
                        dtPType = dbHelper.SelectFirstRow(string.Format(@"select * from ptype where typeid='{0}'", EscapeSql(objRowData.GetValue<string>("typeid"))));
                        VchServiceUtils.CheckError(dtPType == null || dtPType.Count == 0, string.Format("{0}不存在！", strMsg));
                        VchServiceUtils.CheckError(dtPType.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", strMsg));
                        VchServiceUtils.CheckError(dtPType.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", strMsg));
                        VchServiceUtils.CheckError(dtPType.GetValue<string>("fullname") != objRowData.GetValue<string>("fullname"), string.Format("{0}内部ＩＤ与商品名称不符，商品被改变，此行记录无效！", strMsg));
                    }

                    if (bCheckedColorId == false)
                    {
                        // Color ids above 1 must also exist in Color. Id 1 is checked only against
                        // the list and reported as 均色, and ids below 1 are not checked.
                        if (colorId > 1)
                        {
                            IHashObject dtColor = dbHelper.SelectFirstRow(string.Format(@"Select colorid,[name] From Color Where Colorid={0}", colorId));
                            VchServiceUtils.CheckError(dtColor == null, strMsg + "，包含无效颜色，请删除该商品后重选。");
                            // Membership is tested with comma-wrapped strings. Coloridlist
                            // "1,5,12" becomes ",1,5,12,", which contains ",5," for colorId 5 but
                            // not ",2," for 2. Wrapping also keeps 15 from matching inside 115.
                            VchServiceUtils.CheckError(("," + dtPType.GetValue<string>("coloridlist") + ",").IndexOf(string.Format(",{0},", colorId)) < 0,
                                strMsg + "，颜色『" + dtColor.GetValue<string>("name") + "』已不包含在商品颜色组中，请删除该商品后重选。");
                        }
                        else if (colorId == 1)
                        {
                            VchServiceUtils.CheckError(("," + dtPType.GetValue<string>("coloridlist") + ",").IndexOf(string.Format(",{0},", colorId)) < 0,
                                strMsg + "，颜色『均色』已不包含在商品颜色组中，请删除该商品后重选。");
                        }
                        bCheckedColorId = true;
                    }

                    //检查配码和业务
                    if (!string.IsNullOrEmpty(objRowData.GetValue<string>("packid")))
                    {
                        // packid and opid are validated for every size entry. An empty packid
                        // skips the pmmain lookup, and an opid of 0 or less skips the
                        // operationinfo lookup.
                        VchServiceUtils.CheckError(dbHelper.SelectFirstRow(string.Format(@"Select 1 From pmmain Where pmid={0}", objRowData.GetValue<int>("packid"))) == null,
                            strMsg + "，所选配码不存在！");
                    }
                    if (!string.IsNullOrEmpty(objRowData.GetValue<string>("opid")) && objRowData.GetValue<int>("opid") > 0)
                    {
                        VchServiceUtils.CheckError(dbHelper.SelectFirstRow(string.Format(@"select 1 from operationinfo where opid = {0}", objRowData.GetValue<int>("opid"))) == null,
                            strMsg + "，所选业务信息不存在！");
                    }

                    int sizeId = drSizeItem.GetValue<int>("sizeid");
                    // Sizes follow the same pattern as colors but are tested on every size entry.
                    // Ids above 1 must exist in Size and appear in sizeidlist, id 1 is checked
                    // only against the list, and lower ids are skipped.
                    if (sizeId > 1)//01是均码
                    {
                        IHashObject dtSize = dbHelper.SelectFirstRow(string.Format(@"Select sizeid,[name] From Size Where Sizeid={0}", sizeId));
                        VchServiceUtils.CheckError(dtSize == null, strMsg + "，包含无效尺码，请删除该商品后重选。");
                        VchServiceUtils.CheckError(("," + dtPType.GetValue<string>("sizeidlist") + ",").IndexOf(string.Format(",{0},", sizeId)) < 0,
                            strMsg + "，尺码『" + dtSize.GetValue<string>("name") + "』已不包含在商品尺码组中，请删除该商品后重选。");
                    }
                    else if (sizeId == 1)
                    {
                        VchServiceUtils.CheckError(("," + dtPType.GetValue<string>("sizeidlist") + ",").IndexOf(string.Format(",{0},", sizeId)) < 0,
                            strMsg + "，尺码『均码』已不包含在商品尺码组中，请删除该商品后重选。");
                    }
                }
            }
        }





        #endregion

        /// <summary>
        /// Cuts the label at the first ASCII or full-width colon and removes whitespace characters;
        /// for example, "往来 单位：" becomes "往来单位". A colon at position 0 is not cut because only
        /// positive indexes count. Null or empty input gives "", and an all-whitespace label comes
        /// back unchanged because the stripped result is empty.
        /// </summary>
        public static string GetControlLabel(string strLabel)
        {
            if (string.IsNullOrEmpty(strLabel)) return "";
            if (strLabel.IndexOf(":") > 0) strLabel = strLabel.Substring(0, strLabel.IndexOf(":"));
            if (strLabel.IndexOf("：") > 0) strLabel = strLabel.Substring(0, strLabel.IndexOf("："));
            if (strLabel.Length > 0)
            {
                string strResult = "";
                foreach (char ch in strLabel)
                {
                    if (string.IsNullOrEmpty(ch.ToString().Trim())) continue;
                    strResult += ch;
                }
                if (!string.IsNullOrEmpty(strResult)) return strResult;
            }
            return strLabel;
        }

        /// <summary>
        /// 检查商品是不是虚库商品
        /// </summary>
        /// <param name="checkmode">检查模式 0保存订单检查，1保存草稿检查 2过账检查</param>
        /// <param name="ktypeid">入库仓库代码</param>
        /// <param name="ktypeid2">出库仓库代码</param>
        public static void CheckGoodsVirtual(int checkmode, string ktypeid, string ktypeid2)
        {
            // Opens and disposes its own DbHelper instead of taking the caller's.
            // CheckVirtualGoods receives checkmode and both stock ids.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                var nResult = dbHelper.ExecuteReturnValueProcedure("CheckVirtualGoods",
                    checkmode,
                    ktypeid,
                    ktypeid2
                );
                // Only -601, -602 and -605 count as failures, matching the messages for saving an
                // order, saving a draft and posting; any other return value passes.
                VchServiceUtils.CheckError(nResult == -601, "保存订单失败 ！\n系统配置，保存订单时不允许可用库存为负!");
                VchServiceUtils.CheckError(nResult == -602, "保存草稿失败 ！\n系统配置，保存草稿时不允许可用库存为负!");
                VchServiceUtils.CheckError(nResult == -605, "过账失败 ！\n系统配置，过账时不允许可用库存为负库存 !");
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
