 /*
  * Builds save replies, readable bill summaries and user-facing errors for the bill save and
  * posting flows, and runs the approval and unique-code checks those flows use. The CheckError
  * overloads raise a VchCheckException when their condition is true. The two posting-error mappers
  * and the cost-price check throw through these overloads or through the VchCheckException
  * factories, and the approval checks call the factories directly. Each database helper opens its
  * own DbHelper inside a using block, so no connection or parameter state is shared between
  * methods. Settings are read from AppUtils.CheckUserConfig on every property access, and bill
  * service instances are built by reflection from the class names in VchConfig.VchClassType.
  */
 using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Collections;
using System.Web;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
namespace CarpaServer.vch
{
    /// <summary>
    /// Static helpers with no fields of their own. Each member reads its inputs, the user config or
    /// the database afresh, so the members can be called in any order.
    /// </summary>
    public static class VchServiceUtils
    {
        /// <summary>
        /// The argument is never read, so every bill type gets the same stock type.
        /// </summary>
        public static int GetBillStockType(string strVchType)
        {
            // Fixed result handed back for any vchtype string, including null or empty.
            int v = 1;                        
            return v;
        }
        /// <summary>
        /// Throws only when condition is true. err is a composite format string filled from args by
        /// string.Format, so ("仓库{0}", "A01") yields "仓库A01". Literal braces in err must be
        /// doubled, or string.Format throws a FormatException instead of the intended error.
        /// </summary>
        public static void CheckError(bool condition, string err, params object[] args)
        {
            // Formatting happens only on the throwing path, so a bad format string goes unnoticed
            // while condition stays false.
            if (condition)
                throw VchCheckException.CreateError(string.Format(err, args));
        }
        /// <summary>
        /// Works like the formatting overload above, but passes innerException to the factory along
        /// with the formatted text.
        /// </summary>
        public static void CheckError(bool condition, Exception innerException, string err, params object[] args)
        {
            if (condition)
                throw VchCheckException.CreateError(string.Format(err, args), innerException);
        }
        /// <summary>
        /// Passes err to the factory as it is, without string.Format, so braces in the message need
        /// no doubling with this overload.
        /// </summary>
        public static void CheckError(bool condition, string err)
        {
            if (condition)
                throw VchCheckException.CreateError(err);
        }

        /// <summary>
        /// Adds the exception's own message to err before raising it through the inner-exception
        /// overload. e.GetType() runs before condition is looked at, so e must not be null even
        /// when no error is meant to be raised.
        /// </summary>
        public static void CheckSystemExceptionError(bool condition, Exception e, string err, params object[] args)
        {

            // Uses an exact type match rather than an is test. Only a plain System.Exception has
            // its message appended after a blank line. A subclass such as SqlException leaves err
            // unchanged and travels only as the inner exception.
            if (e.GetType() == typeof(Exception))
            {
                err = err + "\n\n" + e.Message;
            }
            // The combined text still goes through string.Format with args, and e is kept as the
            // inner exception.
            CheckError(condition, e, err, args);
        }

        /// <summary>
        /// When condition is true, throws the cost-price input error. The error is built from the
        /// product ids, user codes and names, the stock name and id, and the ifjm flag. returnValue
        /// is not passed to the factory. AuditingErrorMessage calls this for return codes -5 and
        /// -555.
        /// </summary>
        public static void CheckInputCostPrice(bool condition, string typeid, string userCode, string fullName, int returnValue, bool ifjm
            , string kfullname, string ktypeid)
        {
            if (condition)
            {
                string strErrorStockInfo = "I" ;                
                // userCode fills two of the factory's argument positions, and strErrorStockInfo
                // supplies the fixed info text.
                throw VchCheckException.CreateInputCostPrice(userCode, fullName, kfullname, typeid, userCode, strErrorStockInfo, ifjm, ktypeid);
            }
        }

        /// <summary>
        /// Builds the "ok" reply sent after a successful save. Most keys are copied from the
        /// submitted Bill, and the bill returned to the client is NewBill, stored under "bill" as
        /// given.
        /// </summary>
        public static IHashObject CreateOkResult(IHashObject Bill, IHashObject NewBill)
        {
            IHashObject result = new HashObject();
            result["type"] = "ok";
            // savetag is copied through the raw indexer, so its stored object is kept. Every other
            // key is read through a typed GetValue.
            result["savetag"] = Bill["savetag"];
            result["billtype"] = Bill.GetValue<string>("billtype");
            // vchcode and oldvchcode fall back to 0 when missing, so the reply always carries an
            // int for them.
            result["vchcode"] = Bill.GetValue<int>("vchcode",0);
            result["oldvchcode"] = Bill.GetValue<int>("oldvchcode",0);
            result["delDraftTip"] = Bill.GetValue<bool>("delDraftTip");
            result["draftDel"] = Bill.GetValue<bool>("draftDel");
            result["draftOtherDel"] = Bill.GetValue<bool>("draftOtherDel");
            // inputno falls back to an empty string rather than null.
            result["inputno"] = Bill.GetValue<string>("inputno", ""); ;
            result["UserID"] = Bill.GetValue<string>("UserID");
            result["bill"] = NewBill;
            result["ishint"] = Bill.GetValue<int>("ishint");
            result["vipcardid"] = Bill.GetValue<int>("vipcardid");
            // UpdateVirtualGoods defaults to 0. ishint and vipcardid above are read without a
            // default.
            result["UpdateVirtualGoods"]=Bill.GetValue<int>("UpdateVirtualGoods",0);
            return result;
        }

        /// <summary>
        /// Same reply shape as CreateOkResult plus the caller's AcceptDraft value. It leaves out
        /// ishint, vipcardid and UpdateVirtualGoods, so clients reading those keys must use
        /// CreateOkResult.
        /// </summary>
        public static IHashObject CreateOkResultReturnCode(IHashObject Bill, IHashObject NewBill, int AcceptDraft)
        {
            IHashObject result = new HashObject();
            result["type"] = "ok";
            result["AcceptDraft"] = AcceptDraft;
            result["savetag"] = Bill["savetag"];
            result["billtype"] = Bill.GetValue<string>("billtype");
            result["vchcode"] = Bill.GetValue<int>("vchcode",0);
            result["oldvchcode"] = Bill.GetValue<int>("oldvchcode",0);
            result["delDraftTip"] = Bill.GetValue<bool>("delDraftTip");
            result["draftDel"] = Bill.GetValue<bool>("draftDel");
            result["draftOtherDel"] = Bill.GetValue<bool>("draftOtherDel");
            result["inputno"] = Bill.GetValue<string>("inputno", ""); ;
            result["UserID"] = Bill.GetValue<string>("UserID");
            result["bill"] = NewBill;
            return result;
        }

        /// <summary>
        /// 获得单据的注释
        /// </summary>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public static string GetComment(IHashObject Bill)
        {
            // Builds the bill's one-line summary text. vchtype picks both how the leading account
            // and amount are gathered and which template is used below. Every path reads
            // details[0], so Bill["details"] must be a list with at least one row.
            int vchType = Bill.GetValue<int>("vchtype");
            string typeid = "";
            decimal totalmoney = 0.00M;
            // For this detail-sum group, the summary names the first detail row's typeid and adds
            // up the "total" field of every detail row. For example, rows with totals 100.50 and
            // 20 give totalmoney 120.50.
            if ((vchType == 35) ||
                (vchType == 36) ||
                (vchType == 93) ||
                (vchType == 77) ||
                (vchType == 115) ||
                (vchType == 116) ||
                (vchType == 128) ||
                (vchType == 129) ||
                (vchType == 4) ||
                (vchType == 66) ||
                (vchType == 125) ||
                (vchType == 84) ||
                (vchType == 85) ||
                (vchType == 78))
            {
                // In the detail-sum group, the first row's typeid is treated as an account id and
                // is resolved later with GetAtypeFullName.
                typeid = ((IHashObject)(Bill["details"] as IList)[0]).GetValue<string>("typeid");
                // The details list is cast again on each pass; each row must have a total readable
                // as decimal.
                for(int i =0;i<(Bill["details"] as IList).Count;i++)
                    totalmoney = totalmoney + ((IHashObject)(Bill["details"] as IList)[i]).GetValue<decimal>("total");
            }
            else
            {
                // Other types take atypeid from the first row and the bill-level total, which
                // defaults to 0 when absent.
                typeid = ((IHashObject)(Bill["details"] as IList)[0]).GetValue<string>("atypeid");
                totalmoney = Bill.GetValue<decimal>("total",0);
            }
            // The first row's typeid is always resolved as a ptype name whatever the vchtype. The
            // money templates ignore it, while the goods templates show it as the first item.
            string jstypeid = ((IHashObject)(Bill["details"] as IList)[0]).GetValue<string>("typeid");
            // Partner, employee and stock ids default to an empty string, so a missing key still
            // goes through the name lookup below.
            string bctypeid = Bill.GetValue<string>("bctypeid", "");
            string btypeid = Bill.GetValue<string>("btypeid", "");
            string etypeid = Bill.GetValue<string>("etypeid", "");
            string ktypeid = Bill.GetValue<string>("ktypeid", "");
            // Keeps the raw branch id, because bctypeid is replaced by a display name before
            // GetAtypeFullName needs the id.
            string operbctypeid = Bill.GetValue<string>("bctypeid", "");
            string Comment = "";
            // Keeps the unresolved id of the first row's account before typeid is overwritten.
            // Only case 250 shows it, so that summary contains the id, not a full name.
            string jsfullname = typeid;

            // From here on, typeid and the other id variables hold display names. Each lookup
            // passes the base-table kind as its first argument.
            typeid = AppUtils.GetAtypeFullName(typeid, operbctypeid);
            jstypeid = AppUtils.GetBaseFullName("ptype", jstypeid);
            bctypeid = AppUtils.GetBaseFullName("branch", bctypeid);
            btypeid = AppUtils.GetBaseFullName("btype", btypeid);
            etypeid = AppUtils.GetBaseFullName("employee", etypeid);
            ktypeid = AppUtils.GetBaseFullName("stock", ktypeid);
            // Picks the template by vchtype. Every template ends with the employee name from
            // etypeid, and a vchtype with no case leaves Comment as an empty string.
            switch (vchType)
            {
                case 34:
                    Comment = "从【" + btypeid + "】购进【" + jstypeid + "】等:" + etypeid;
                    break;
                case 7:
                    Comment = "从【" + btypeid + "】订货购进【" + jstypeid + "】等:" + etypeid;
                    break;
                case 6:
                    Comment = "采购退货【" + jstypeid + "】等给【" + btypeid + "】:" + etypeid;
                    break;
                case 11:
                    Comment = "销售【" + jstypeid + "】等给【" + btypeid + "】:" + etypeid;
                    break;
                case 45:
                    Comment = "【" + btypeid + "】销售退货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 100:
                    Comment = "机构【" + bctypeid + "】销售【" + jstypeid + "】等:" + etypeid;
                    break;
                case 12:
                    Comment = "销售【" + jstypeid + "】等给【" + btypeid + "】:" + etypeid;
                    break;
                case 13:
                    Comment = "【" + btypeid + "】销售退货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 8:
                    Comment = "销售订货【" + jstypeid + "】等给【" + btypeid + "】:" + etypeid;
                    break;
                case 24:
                    Comment = "【" + btypeid + "】销售退换货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 16:
                    Comment = "用原料【" + jstypeid + "】等拆卸或组装:" + etypeid;
                    break;
                case 9:
                    Comment = "报损【" + jstypeid + "】等:" + etypeid;
                    break;
                case 14:
                    Comment = "报溢【" + jstypeid + "】等:" + etypeid;
                    break;
                case 57:
                    Comment = "部份调整【" + jstypeid + "】等的成本价:" + etypeid;
                    break;
                case 17:
                    // This template names the stock from ktypeid as the destination, while case 21
                    // names it as the source.
                    Comment = "调拨【" + jstypeid + "】等货到【" + ktypeid + "】: " + etypeid;
                    break;
                case 21:
                    Comment = "从【" + ktypeid + "】变价调拨【" + jstypeid + "】等货:" + etypeid;
                    break;
                case 35:
                    // Money templates print totalmoney through FormatNumberZeroString, with 2
                    // passed as the digit argument. For the detail-sum group that is the summed
                    // detail total.
                    Comment = "现金付【" + typeid + "】等费用" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 36:
                    Comment = "【" + typeid + "】等费用共" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 93:
                    Comment = "【" + typeid + "】等收入共" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 77:
                    Comment = "【" + typeid + "】等收到款共" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 4:
                    // This template names both the account from typeid and the partner from
                    // btypeid.
                    Comment = "【" + typeid + "】收到【" + btypeid + "】款" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 66:
                    Comment = "【" + typeid + "】付款给【" + btypeid + "】" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 84:
                    Comment = "购置【" + typeid + "】等固定资产:" + etypeid;
                    break;
                case 78:
                    Comment = "折旧【" + typeid + "】等固定资产:" + etypeid;
                    break;
                case 85:
                    Comment = "变卖【" + typeid + "】等固定资产:" + etypeid;
                    break;
                case 5:
                    // Cases 5 and 10 name only the employee, with no item, partner or amount.
                    Comment = "待摊::" + etypeid;
                    break;
                case 10:
                    Comment = "摊销::" + etypeid;
                    break;
                // 115 and 128 share the loss wording, and 116 and 129 the gain wording. All four
                // are in the detail-sum group, so the amount is the sum of the detail totals.
                case 115:
                case 128:
                    Comment = "调账::在【" + btypeid + "】的往来账上亏损" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 116:
                case 129:
                    Comment = "调账::在【" + btypeid + "】的往来账上盈利" + AppUtils.FormatNumberZeroString(totalmoney, "total", 2) + "元:" + etypeid;
                    break;
                case 130:
                    Comment = "调账::调账亏损盘点:" + etypeid;
                    break;
                case 131:
                    Comment = "调账::调账收入盘点:" + etypeid;
                    break;
                case 25:
                    Comment = "委托【" + jstypeid + "】等给【" + btypeid + "】:" + etypeid;
                    break;
                case 26:
                    Comment = "委托结算【" + jstypeid + "】等【" + btypeid + "】:" + etypeid;
                    break;
                case 27:
                    Comment = "受托【" + jstypeid + "】等从【" + btypeid + "】:" + etypeid;
                    break;
                case 28:
                    Comment = "受托结算【" + jstypeid + "】等【" + btypeid + "】:" + etypeid;
                    break;
                case 30:
                    Comment = "委托退货【" + jstypeid + "】等【" + btypeid + "】:" + etypeid;
                    break;
                case 31:
                    Comment = "受托退货【" + jstypeid + "】等给【" + btypeid + "】:" + etypeid;
                    break;
                case 50:
                    Comment = "委托调价【" + jstypeid + "】等【" + btypeid + "】:" + etypeid;
                    break;
                case 51:
                    Comment = "受托调价【" + jstypeid + "】等【" + btypeid + "】:" + etypeid;
                    break;
                case 70:
                    Comment = "盘点商品【" + jstypeid + "】等:" + etypeid;
                    break;
                case 301:
                    Comment = "【" + btypeid + "】销售退货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 139:
                    Comment = "赠送【" + jstypeid + "】等:" + etypeid;
                    break;
                case 126:
                    Comment = "获赠【" + jstypeid + "】等:" + etypeid;
                    break;
                case 226:
                    Comment = "零售【" + jstypeid + "】等给【" + btypeid + "】:" + etypeid;
                    break;
                case 227:
                    Comment = "从【" + btypeid + "】零售退货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 211:
                    Comment = "【" + ktypeid + "】申请配货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 212:
                    Comment = "向【" + ktypeid + "】变价配货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 218:
                    Comment = "向【" + ktypeid + "】同价配货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 214:
                    Comment = "【" + ktypeid + "】申请退货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 215:
                    Comment = "【" + ktypeid + "】配货退回【" + jstypeid + "】等:" + etypeid;
                    break;
                case 240:
                    Comment = "在途库和【" + ktypeid + "】调拨【" + jstypeid + "】等:" + etypeid;
                    break;
                case 230:
                    // Both placeholders are filled from ktypeid, so the same stock name appears
                    // twice.
                    Comment = "【" + ktypeid + "】向【" + ktypeid + "】配货差额调整:" + etypeid;
                    break;
                case 221:
                    Comment = "【" + bctypeid + "】申请配货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 222:
                    Comment = "向【" + bctypeid + "】配货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 252:
                    Comment = "其他入库【" + jstypeid + "】等:" + etypeid;
                    break;
                case 251:
                    Comment = "其他出库【" + jstypeid + "】等:" + etypeid;
                    break;
                case 223:
                    // Cases 223 and 234 name a second branch read from bctypeid2 and resolved
                    // here. The earlier bctypeid lookup used a different key.
                    bctypeid = Bill.GetValue<string>("bctypeid2", "");
                    bctypeid = AppUtils.GetBaseFullName("branch", bctypeid);
                    Comment = "【" + bctypeid + "】加盟商机构申请退货【" + jstypeid + "】等:" + etypeid;
                    break;
                case 234:
                    bctypeid = Bill.GetValue<string>("bctypeid2", "");
                    bctypeid = AppUtils.GetBaseFullName("branch", bctypeid);
                    Comment = "【" + bctypeid + "】配货退回【" + jstypeid + "】等:" + etypeid;
                    break;
                case 150:
                    Comment = "对【" + ktypeid + "】的【" + jstypeid + "】等进行明细调整:" + etypeid;
                    break;
                case 250:
                    Comment = "与【" + btypeid + "】结算【" + jsfullname + "】等:" + etypeid;
                    break;
                case 170:
                    Comment = "调配【" + jstypeid + "】等货到【" + ktypeid + "】: " + etypeid;
                    break;
                case 140:
                    Comment = "报损【" + jstypeid + "】等:" + etypeid;
                    break;
                case 141:
                    Comment = "报溢【" + jstypeid + "】等:" + etypeid;
                    break;
                case 142:
                    Comment = "获赠【" + jstypeid + "】等:" + etypeid;
                    break;
                case 143:
                    Comment = "赠送【" + jstypeid + "】等:" + etypeid;
                    break;
                case 144:
                    Comment = "对【" + jstypeid + "】等进行明细调整:" + etypeid;
                    break;
                case 125:
                    // Here typeid holds the account name from GetAtypeFullName, since 125 is in
                    // the detail-sum group.
                    Comment = "【会计凭证】" + typeid + ".经手人:" + etypeid;
                    break;
                case 253:
                    // 253 is outside the detail-sum group, so totalmoney is the bill-level total.
                    // The two partners come from outBtype and inBtype, and btypeid is overwritten
                    // with the first.
                    int hxtype = Bill.GetValue<int>("hxtype", 0);
                    btypeid = Bill.GetValue<string>("outBtype");
                    string inBtype = Bill.GetValue<string>("inBtype");
                    btypeid = AppUtils.GetBaseFullName("btype", btypeid);
                    inBtype = AppUtils.GetBaseFullName("btype", inBtype);
                    // hxtype selects the offset wording. Any other value, including the default 0,
                    // leaves Comment empty.
                    switch (hxtype)
                    {
                        case 10:
                            Comment = string.Format("【{0}】应收冲抵【{1}】应收{2}元等：{3}", btypeid, inBtype, AppUtils.FormatNumberZeroString(totalmoney, "total", 2), etypeid);
                            break;
                        case 11:
                            Comment = string.Format("【{0}】应付冲抵【{1}】应付{2}元等：{3}", btypeid, inBtype, AppUtils.FormatNumberZeroString(totalmoney, "total", 2), etypeid);
                            break;
                        case 12:
                            Comment = string.Format("【{0}】应收冲抵【{1}】应付{2}元等：{3}", btypeid, inBtype, AppUtils.FormatNumberZeroString(totalmoney, "total", 2), etypeid);
                            break;
                    };
                    break;
            }
            return Comment;
        }
        //验证过账结果提示信息
        public static void AuditingErrorMessageCw(int ReturnVchCode)
        {
            
            // Maps a posting return code to a VchCheckException through CheckError. There is no
            // default case, so a code not listed, including 0 or any positive value, returns
            // normally without throwing.
            switch (ReturnVchCode)
            {
                case -1://数据库操作失败
                    CheckError(true, "数据库操作失败！单据已过账或被他人删除！");
                    break;
                // These four codes share the generic database-failure text. Code -1 above uses its
                // own wording.
                case -2:
                case -4:
                case -202:
                case -204:
                    CheckError(true, "数据库操作失败");
                    break;
                case -121://单据编号重复
                    CheckError(true, "单据编号重复，不允许过账。请更新单据编号后再过账！");
                    break;
                case -8:
                    CheckError(true, "收付款金额不相等");
                    break;                
                case -132://某种商品已经被删除
                    CheckError(true, "某种商品已经被删除");
                    break;
                case -133://该往来单位已经被删除
                    CheckError(true, "该往来单位已经被删除");
                    break;
                case -134://职员已经删除
                    CheckError(true, "职员已经删除");
                    break;
                case -135://某种仓库已经被删除
                    CheckError(true, "某种仓库已经被删除");
                    break;
                case -136://部门已经删除
                    CheckError(true, "部门已经删除");
                    break;
                case -11:    //系统未开账
                    // The unopened-books message depends on AppUtils.UserInfo.IsJmOperator, which
                    // is read only on this path.
                    CheckError(true, AppUtils.UserInfo.IsJmOperator?"当前加盟机构没有开账，请先开账！": "系统没有开账，请先开账！");
                    break;
                case -12:    //单据日期在月结存或开账日期之前
                    CheckError(true, "在月结存或开账日期之前");
                    break;
                case -2008:
                    CheckError(true, "独立账套的门店不能由总部做单！");
                    break;
                case -2009:
                    CheckError(true, "独立门店账套不做总部的单");
                    break;
                case -700:
                    CheckError(true, "会员卡不存在！");
                    break;
                case -701:
                    CheckError(true, "会员卡已被停用！");
                    break;
                case -702:
                    CheckError(true, "会员卡已被挂失！");
                    break;
                case -708:
                    CheckError(true, "会员卡已经作废！");
                    break;
                case -709:
                    CheckError(true, "加盟商机构只能使用只属于本机构使用的卡！");
                    break;
                case -710:
                    CheckError(true, "卡类型不支持消费！");
                    break;
                case -888://单据已经删除
                    CheckError(true, "主单已被删除，不能过账！");
                    break;
                case -1000:
                    CheckError(true, "往来单位不是最末级，不能过账");
                    break;
                case -1001:
                    CheckError(true, "职员不是最末级，不能过账");
                    break;
                case -1002:
                    CheckError(true, "部门不是最末级，不能过账");
                    break;
                // -1003 and -1004 produce the same text.
                case -1003:
                    CheckError(true, "选择的仓库不是最末级，过账失败");
                    break;
                case -1004:
                    CheckError(true, "选择的仓库不是最末级，过账失败");
                    break;
                case -1005:
                    CheckError(true, "会计科目不是最末级，过账失败");
                    break;
            }
        }
        /// <summary>
        /// 过账结果提示错误,获取过账的基本信息
        /// </summary>
        /// <param name="ReturnVchCode"></param>
        /// <param name="AuditingParam"></param>
        public static void AuditingErrorMessage(int ReturnVchCode, IHashObject AuditingParam)
        {
            // Maps a posting return code to a VchCheckException. Every case and the default throw,
            // so unlike AuditingErrorMessageCw this method never returns normally. szptypeido must
            // be present and non-null, because TrimEnd is called on it before any code is checked.
            string ps = AuditingParam.GetValue<string>("szptypeido");
            // The trailing comma is trimmed before splitting, so no empty id is looked up at the
            // end. For example, "P1,P2," gives ["P1","P2"], while an empty string still yields one
            // empty element.
            string[] arrPsTemp = ps.TrimEnd(',').Split(',');
            string ptypeusercode = "";
            string ptypefullname = "";
            //获取商品
            int length = arrPsTemp.Length;
            // Builds two parallel comma lists in id order, one of full names and one of user
            // codes. Ids P1 and P2 give "Name1,Name2" and "Code1,Code2", and the messages show
            // them as [codes-names].
            for (int i = 0; i < length; i++)
            {
                if (i == 0) ptypefullname = AppUtils.GetBaseFullName("ptype", arrPsTemp[i]); else ptypefullname = ptypefullname + "," + AppUtils.GetBaseFullName("ptype", arrPsTemp[i]);
                if (i == 0) ptypeusercode = AppUtils.GetBaseUserCode("ptype", arrPsTemp[i]); else ptypeusercode = ptypeusercode + "," + AppUtils.GetBaseUserCode("ptype", arrPsTemp[i]);
            }

            // The raw id list with the trailing comma trimmed, passed to the cost-price error for
            // codes -5 and -555.
            string ptypeido = AuditingParam.GetValue<string>("szptypeido").TrimEnd(',');
            // Partner and stock ids default to an empty string and are resolved to names only for
            // the messages. All lookups run before the switch, even for codes whose text uses none
            // of them.
            string btypefullname = AppUtils.GetBaseFullName("btype", AuditingParam.GetValue<string>("szbtypeido", ""));
            string stockfullname = AppUtils.GetBaseFullName("stock", AuditingParam.GetValue<string>("szktypeido", ""));
            switch (ReturnVchCode)
            {
                case -1://库存不够，不能过账
                    // Names the stock and the products, so a list of several ids shows as one
                    // combined entry, e.g. [C1,C2-N1,N2].
                    CheckError(true, "仓库[{0}]的[{1}-{2}]商品或对应的颜色尺码数量不够，不能过账！", stockfullname, ptypeusercode, ptypefullname);
                    break;
                case -43:
                    CheckError(true, "科目数据更新失败！请检查科目基本资料是否更改。");
                    break;
                case -100:
                    CheckError(true, "仓库[{0}]的[{1}-{2}]商品出现了负库存，不能过账！", stockfullname, ptypeusercode, ptypefullname);
                    break;
                case -3://明细数量为零，不能过账
                    CheckError(true, "明细数量为零，不能过账");
                    break;
                case -11:    //系统未开账
                    CheckError(true, "发货方机构没有开账，请先开账！");
                    break;
                case -13://系统未开账
                    CheckError(true, "收货方机构没有开账，请先开账！");
                    break;
                case -14://系统未开账
                    CheckError(true, "系统没有开账，请先开账！");
                    break;
                case -12:    //单据日期在月结存或开账日期之前
                    CheckError(true, "在月结存或开账日期之前！");
                    break;
                case -8:
                    CheckError(true, "收付款金额不相等");
                    break;
                // The positive code 1 is grouped with the database-failure codes, so it also
                // throws here.
                case -2://数据库操作失败
                case -4:
                case 1:
                case -202:
                case -204:
                    CheckError(true, "数据库操作失败");
                    break;
                case -121:
                    CheckError(true, "单据编号重复，不允许过账。请更新单据编号后再过账！");
                    break;
                case -6://仓库不存在
                    CheckError(true, "仓库已经删除，不能过账");
                    break;
                // Both codes raise the cost-price input error instead of a plain message. ifjm
                // defaults to false and the stock id to an empty string.
                case -5:
                case -555:
                    CheckInputCostPrice(true, ptypeido, ptypeusercode, ptypefullname, ReturnVchCode
                       , AuditingParam.GetValue<bool>("ifjm", false)
                       , stockfullname
                       , AuditingParam.GetValue<string>("szktypeido", ""));
                    break;
                case -133:
                    // Names only the partner; the product lists are not shown.
                    CheckError(true, "往来单位[{0}]已经被分类或删除，不能过账！", btypefullname);
                    break;
                case -132:
                    CheckError(true, "商品{0}[{1}]已经被分类或删除，不能过账！", ptypeusercode, ptypefullname);
                    break;
                case -135:
                    CheckError(true, "仓库{0}已经被分类或删除，不能过账！", stockfullname);
                    break;
                case -134:
                    CheckError(true, "职员已被删除！");
                    break;
                case -136:
                    CheckError(true, "部门已被删除！");
                    break;
                case -25:
                    CheckError(true, "没有启用配货验收流程时，收货机构必须配置默认付款科目，请先到机构信息中配置！");
                    break;
                case -201:
                    CheckError(true, "委托库或受托库的[{0}-{1}]商品总数量或者明细数量不够，不能过账！", ptypeusercode, ptypefullname);
                    break;
                case -203:
                    CheckError(true, "委托库或受托库的[{0}-{1}]商品总数量为零，不能过账！", ptypeusercode, ptypefullname);
                    break;
                case -918:
                    CheckError(true, "所选仓库无[{0}-{1}]，不能过账！", ptypeusercode, ptypefullname);
                    break;
                case -919:
                    CheckError(true, "成本异常，不能做成本调整单\n\n可先做报损或报溢处理！");
                    break;
                case -205:
                    CheckError(true, "委受托仓库的[{0}-{1}]商品出库金额为零，不能过账！", ptypeusercode, ptypefullname);
                    break;
                case -206:
                    CheckError(true, "当前单据已被过账或删除！不能过账");
                    break;
                case -299:
                    CheckError(true, "商品[{0}-{1}]已经被分类或删除，不能过账！", ptypeusercode, ptypefullname);
                    break;
                case -200:
                    CheckError(true, "删除草稿失败！");
                    break;
                case -888://单据已经删除
                    CheckError(true, "主单已被删除，不能过账！");
                    break;
                case -1414:
                    CheckError(true, "明细数据为空，无法过账！");
                    break;
                case -6000:
                    CheckError(true, "结算数量为零，但结算金额不为零，不能过账！");
                    break;
                case -6001:
                    CheckError(true, "结算金额为零，但结算数量不为零，不能过账！");
                    break;
                case -6002:
                    CheckError(true, "结算金额为零，不能进行调价！过账失败！");
                    break;
                case -1000:
                    CheckError(true, "往来单位不是最末级，不能过账！");
                    break;
                case -1001:
                    CheckError(true, "职员不是最末级，不能过账！");
                    break;
                case -1002:
                    CheckError(true, "部门不是最末级，不能过账！");
                    break;
                case -1003:
                    CheckError(true, "选择的仓库不是最末级！过账失败！");
                    break;
                case -1004:
                    CheckError(true, "选择的仓库不是最末级！过账失败！");
                    break;
                case -700:
                    CheckError(true, "会员卡不存在！");
                    break;
                case -701:
                    CheckError(true, "会员卡已被停用！");
                    break;
                case -702:
                    CheckError(true, "会员卡已被挂失！");
                    break;
                case -703:
                    CheckError(true, "储值卡余额不够！");
                    break;
                case -704:
                    CheckError(true, "储值卡处理失败！");
                    break;
                case -705:
                    CheckError(true, "储值卡受限门店和当前门店不一致,不能在此处用储值卡支付！");
                    break;
                case -708:
                    CheckError(true, "会员卡已经作废！");
                    break;
                case -709:
                    CheckError(true, "加盟商机构只能使用只属于本机构使用的卡！");
                    break;
                case -710:
                    CheckError(true, "卡类型不支持消费！");
                    break;
                case -2008:
                    CheckError(true, "独立账套的门店不能由总部做单！");
                    break;
                case -2009:
                    CheckError(true, "独立门店账套不做总部的单");
                    break;
                case -350:
                    CheckError(true, "先进先出法任何一个商品的颜色及尺码的验收数量均不能多于配送数量！");
                    break;
                case -512:
                    CheckError(true, "可能[{0}]在基本信息中的颜色或尺码已被删除，系统繁忙暂时无法过账！", ptypefullname);
                    break;
                case -911:
                    CheckError(true, "成本调整单不能调整库存数量为零的商品[{0}]", ptypefullname);
                    break;
                // The default label sits in the middle of the switch, but C# matches every
                // explicit case first, so codes listed after it, such as -119, still get their own
                // text. Any unlisted code reports its number; for example, -42 gives an error
                // ending in [-42].
                default:
                    CheckError(true, "过账时发生未知错误，错误号为:[{0}]！", ReturnVchCode);
                    break;
                case -119:
                    CheckError(true, "出入库成本为零不能过账! ");
                    break;
                case -916:
                    CheckError(true, "单据已经过账！不能重复过账！");
                    break;
                case -1112:
                    CheckError(true, "系统数据库忙，暂时不能过账，请稍候重试！");
                    break;
                case -287:
                    CheckError(true, "配送原单已被删除！无法验收过账");
                    break;
                case -1100:
                    CheckError(true, "选择的订单已经完成！过账失败！");
                    break;
                // -600, -601 and -602 give the same message.
                case -600:
                    CheckError(true, "可用库存为负库存,不能过账！");
                    break;
                case -601:
                    CheckError(true, "可用库存为负库存,不能过账！");
                    break;
                case -602:
                    CheckError(true, "可用库存为负库存,不能过账！");
                    break;
                case -603:
                    CheckError(true, "过账单据和POS结存单不一致,不能过帐！");
                    break;
                case -3000://被调用的订单是待审批状态
                    CheckError(true, "被调用订单处于待审核状态，不能过账！");
                    break;
                case -3001:
                    CheckError(true, "被调用订单处于审核不通过状态，不能过账！");
                    break;
                case -3002:
                    CheckError(true, "被调用订单处于满足审核不提交状态，不能过账！");
                    break;
                case -604://过账的单据和原始配货单不一致
                    CheckError(true, "过账单据和原始配货单不一致,不能过账，请检查基本信息重新打开再试！");
                    break;
            }
        }
        /// <summary>
        /// 检查该单据是否需要审批
        /// </summary>
        /// <param name="Bill"></param>
        public static void CheckBillNeedAuditing(IHashObject Bill,bool isShowReason,IGoodsBillService GoodsBillService)
        {
            // Checks a goods bill against the approval rules. When rules fail and isShowReason is
            // true, it stops the save by throwing a confirmation exception that carries the
            // numbered reasons and a new bill from GoodsBillService.NewBill(). One DbHelper runs
            // every query below, and parameters are added again before each statement.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Types are wrapped in @ delimiters so only whole numbers match. "@21@" is not
                // found even though "@211@" contains 21. Listed types get BillIndexType 0, which
                // this code pairs with the order tables and procedure; all others get 1.
                string vchTypeStr2 = "@7@8@211@214@221@223@";
                int billIndexType = vchTypeStr2.IndexOf("@" + Bill.GetValue<int>("vchtype").ToString().Trim() + "@") >= 0 ? 0 : 1;
                string ifAudit = string.Empty;
                string sql = "SELECT TOP 1 BillDate,IfAudit FROM AuditingBill WHERE VchCode=@vchcode And BillIndexType=@billIndexType";
                // The first query's vchcode parameter is named without an @ prefix, unlike the
                // others.
                dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                dbHelper.AddParameter("@billIndexType", billIndexType);
                var billValueTemp = dbHelper.SelectFirstRow(sql);
                DateTime dtBillDate = DateTime.Today;
                if (billValueTemp != null)
                {
                    // IfAudit is cast straight to string, so the column must come back as text.
                    // ifAudit stays empty when no record exists, and the date is read only when
                    // the value is not "-1".
                    ifAudit = ((string)billValueTemp["ifaudit"]).Trim();
                    if (ifAudit != "-1")
                        dtBillDate = (DateTime)billValueTemp["billdate"];
                }
                // An existing record with IfAudit "0" blocks a second submission. It throws a
                // different exception that carries the comment, the index type, vchcode and a new
                // bill.
                if (ifAudit == "0")
                {
                    throw VchCheckException.CreateAuditingHaveConfirm("该单据已经提交审核，不能重复提交，请确认后重试！", Bill.GetValue<string>("comment"), billIndexType,
                        Bill.GetValue<int>("vchcode"), GoodsBillService.NewBill());
                }
                string sMessage = string.Empty;
                bool ifCanAdult = true; //判断审核是否全过
                // Parameters for the reason procedure: the bill code, the index type and the
                // current user's id.
                dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                dbHelper.AddParameter("@BillIndexType", billIndexType);
                dbHelper.AddParameter("@OperatorID", (string)AppUtils.UserInfo.UserID);
                // The order variant of the procedure is used for BillIndexType 0, and the plain
                // one for everything else.
                string sAuditReasonProc = "FN_BillAudtingCheckReason";
                if (billIndexType == 0)
                {
                    sAuditReasonProc = "FN_BillAudtingCheckReason_Order";
                }
                // Each returned row has passflag, reason and value. A row with passflag "0" is a
                // condition the bill meets that requires approval.
                IHashObjectList AuditRepList = dbHelper.ProcedureSelect(sAuditReasonProc);
                if (AuditRepList.Count > 0)
                {
                    int i = 1;
                    foreach (IHashObject AuditReasonRow in AuditRepList)
                    {
                        // Failing rows are numbered from 1. Two failing rows give "（1）reason
                        // value\n（2）reason value\n", and passing rows do not use up a number.
                        if (AuditReasonRow["passflag"].ToString() == "0")
                        {
                            ifCanAdult = false;
                            sMessage += string.Format("（{2}）{0} {1}\n", AuditReasonRow["reason"], AuditReasonRow["value"], i);
                            i++;
                        }
                    }
                    // The confirmation is raised only when some row failed and the caller asked
                    // for reasons. With isShowReason false, execution falls through to the cleanup
                    // below even though rows failed.
                    if (!ifCanAdult && isShowReason)
                    {
                        // The wording depends on the index type. Orders are said to become
                        // callable after approval and stay original orders on cancel; other bills
                        // become postable and stay drafts.
                        string message = string.Format("由于该单据需要进行审核，并且满足下列待审核条件：\n\n{0}\n所以需要您的进一步确认处理。\n\n如果点击确定，那么该单据将提交并等待审核，审核通过后可以" + ((billIndexType == 0) ? "被调用" : "过账") + "。\n如果点击取消，那么该单据不会提交审核，而仅仅保存为" + ((billIndexType == 0) ? "原始订单" : "草稿") + "。", sMessage);
                        // savetag 4 drops the sentence about what the bill is kept as on cancel.
                        if (Bill.GetValue<int>("savetag") == 4)
                        {
                            message = string.Format("由于该单据需要进行审核，并且满足下列待审核条件：\n\n{0}\n所以需要您的进一步确认处理。\n\n如果点击确定，那么该单据将提交并等待审核，审核通过后可以" + ((billIndexType == 0) ? "被调用" : "过账") + "。\n如果点击取消，那么该单据不会提交审核。", sMessage);
                        }
                        throw VchCheckException.CreateAuditingConfirm(message, Bill.GetValue<string>("comment"), billIndexType,
                            Bill.GetValue<int>("vchcode"), Bill.GetValue<int>("oldvchcode"), Bill.GetValue<int>("savetag"), GoodsBillService.NewBill());
                    }
                    // Reached only when no confirmation was thrown. Removes this bill's leftover
                    // approval records with IfAudit -1, and runs only when the procedure returned
                    // rows.
                    sql = "DELETE FROM AuditingBill WHERE IfAudit=-1 AND BillIndexType=@billIndexType AND vchcode=@vchcode";
                    dbHelper.AddParameter("@billIndexType", billIndexType);
                    dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                // For orders, marks the order row IfAudit 2 and deletes all of its approval
                // records. This runs whether or not the procedure returned rows.
                if (billIndexType == 0)
                {
                    sql = "UPDATE dlyndxorder SET IfAudit=2 WHERE vchcode=@vchcode";
                    dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                    dbHelper.ExecuteNonQuerySQL(sql);
                    sql = "DELETE FROM AuditingBill WHERE BillIndexType='0' AND vchcode=@vchcode";
                    dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
        }

        /// <summary>
        /// 检查该单据是否需要审批
        /// </summary>
        /// <param name="Bill"></param>
        public static void CheckBillNeedAuditing(IHashObject Bill, bool isShowReason, IMoneyBillService GoodsBillService)
        {
            // Money-bill form of the check above, with the same queries, order of statements and
            // exceptions. Its confirmation message never switches to the savetag 4 wording, and
            // the new bill comes from the IMoneyBillService.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string vchTypeStr2 = "@7@8@211@214@221@223@";
                // Same whole-number @ match as the goods version: listed types give index type 0,
                // all others 1.
                int billIndexType = vchTypeStr2.IndexOf("@" + Bill.GetValue<int>("vchtype").ToString().Trim() + "@") >= 0 ? 0 : 1;
                string ifAudit = string.Empty;
                string sql = "SELECT TOP 1 BillDate,IfAudit FROM AuditingBill WHERE VchCode=@vchcode And BillIndexType=@billIndexType";
                dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                dbHelper.AddParameter("@billIndexType", billIndexType);
                var billValueTemp = dbHelper.SelectFirstRow(sql);
                DateTime dtBillDate = DateTime.Today;
                if (billValueTemp != null)
                {
                    ifAudit = ((string)billValueTemp["ifaudit"]).Trim();
                    if (ifAudit != "-1")
                        dtBillDate = (DateTime)billValueTemp["billdate"];
                }
                // As in the goods version, an existing record with IfAudit "0" throws before any
                // reasons are collected.
                if (ifAudit == "0")
                {
                    throw VchCheckException.CreateAuditingHaveConfirm("该单据已经提交审核，不能重复提交，请确认后重试！", Bill.GetValue<string>("comment"), billIndexType,
                        Bill.GetValue<int>("vchcode"), GoodsBillService.NewBill());
                }
                string sMessage = string.Empty;
                bool ifCanAdult = true; //判断审核是否全过
                dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                dbHelper.AddParameter("@BillIndexType", billIndexType);
                dbHelper.AddParameter("@OperatorID", (string)AppUtils.UserInfo.UserID);
                string sAuditReasonProc = "FN_BillAudtingCheckReason";
                if (billIndexType == 0)
                {
                    sAuditReasonProc = "FN_BillAudtingCheckReason_Order";
                }
                IHashObjectList AuditRepList = dbHelper.ProcedureSelect(sAuditReasonProc);
                if (AuditRepList.Count > 0)
                {
                    int i = 1;
                    foreach (IHashObject AuditReasonRow in AuditRepList)
                    {
                        if (AuditReasonRow["passflag"].ToString() == "0")
                        {
                            ifCanAdult = false;
                            sMessage += string.Format("（{2}）{0} {1}\n", AuditReasonRow["reason"], AuditReasonRow["value"], i);
                            i++;
                        }
                    }
                    // With isShowReason false, failing reasons are dropped and the cleanup below
                    // still runs.
                    if (!ifCanAdult && isShowReason)
                    {
                        string message = string.Format("由于该单据需要进行审核，并且满足下列待审核条件：\n\n{0}\n所以需要您的进一步确认处理。\n\n如果点击确定，那么该单据将提交并等待审核，审核通过后可以" + ((billIndexType == 0) ? "被调用" : "过账") + "。\n如果点击取消，那么该单据不会提交审核，而仅仅保存为" + ((billIndexType == 0) ? "原始订单" : "草稿") + "。", sMessage);
                        throw VchCheckException.CreateAuditingConfirm(message, Bill.GetValue<string>("comment"), billIndexType,
                            Bill.GetValue<int>("vchcode"), Bill.GetValue<int>("oldvchcode"), Bill.GetValue<int>("savetag"), GoodsBillService.NewBill());
                    }
                    sql = "DELETE FROM AuditingBill WHERE IfAudit=-1 AND BillIndexType=@billIndexType AND vchcode=@vchcode";
                    dbHelper.AddParameter("@billIndexType", billIndexType);
                    dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                // The order cleanup runs for index type 0 even when no reason rows came back.
                if (billIndexType == 0)
                {
                    sql = "UPDATE dlyndxorder SET IfAudit=2 WHERE vchcode=@vchcode";
                    dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                    dbHelper.ExecuteNonQuerySQL(sql);
                    sql = "DELETE FROM AuditingBill WHERE BillIndexType='0' AND vchcode=@vchcode";
                    dbHelper.AddParameter("@vchcode", Bill.GetValue<int>("vchcode"));
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
        }

        /// <summary>
        /// 检查该单据是否已经通过了审批流程
        /// </summary>
        /// <returns></returns>
        public static bool CheckBillPass(int vchcode, string vchtype, string branchid)
        {
            // Returns true when no enabled approval flow exists for this bill type and branch, so
            // bills without a flow count as passed. Otherwise it returns true only when a
            // non-order approval record with IfAudit 1 exists. A null branchid is sent as an empty
            // string.
            int res = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@vchtype", vchtype);
                dbHelper.AddParameter("@branchid", branchid ?? "");
                // res becomes 1 only when the flow query yields 1. Any other result is handled as
                // "no flow" and returns true at once.
                res = dbHelper.ExecuteIntSQL("SELECT 1 FROM AuditingFlowSet where ifuse=1 and billtype =@vchtype and branchid=@branchid");
                if (res == 1)
                {
                    // vchcode is an int and is put into the SQL as text, so it cannot carry
                    // quotes. Only BillIndexType 1 records are checked.
                    res = dbHelper.ExecuteIntSQL("SELECT 1 FROM Auditingbill WHERE VchCode=" + Convert.ToString(vchcode) + " AND BillIndexType=1 and ifaudit=1");                    
                }
                else
                {
                    return true;
                }                
            }
            // The result is true only when the second query returns 1.
            return res == 1;
        }
        /// <summary>
        /// 检查该单据是否已经通过了审批流程
        /// </summary>
        /// <returns></returns>
        public static bool CheckBillHavePass(int vchcode, string vchtype, string branchid)
        {
            // Runs the same two queries as CheckBillPass but with the opposite default. It returns
            // false when no enabled flow exists, so true means an approval was actually recorded.
            int res = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@vchtype", vchtype);
                dbHelper.AddParameter("@branchid", branchid ?? "");
                res = dbHelper.ExecuteIntSQL("SELECT 1 FROM AuditingFlowSet where ifuse=1 and billtype =@vchtype and branchid=@branchid");
                if (res == 1)
                {
                    res = dbHelper.ExecuteIntSQL("SELECT 1 FROM Auditingbill WHERE VchCode=" + Convert.ToString(vchcode) + " AND BillIndexType=1 and ifaudit=1");
                    return res == 1;
                }
                else
                {
                    return false;
                }                
            }            
        }

        /// <summary>
        /// 检查是否有唯一管理的单据类型
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsUniqueSetting(string vchType)
        {
            // True only for the listed bill types, and only when UseUnique is on. Other types
            // never read the config.
            bool ok = false;
            switch (vchType)
            {
                case "11":
                case "45":
                case "218":
                case "212":
                case "222":
                case "234":
                case "224":
                case "139":
                    ok = true;
                    break;
            }
            if (ok)
            {
                // The type list is checked first, so UseUnique's config read happens only for
                // matching types.
                ok = UseUnique;
            }
            return ok;
        }

        /// <summary>
        /// 使用唯一管理
        /// </summary>
        public static bool UseUnique
        {
            get
            {
                // Read from user config on every access, with "0" passed as the default. Only the
                // exact value "1" counts as on.
                return AppUtils.CheckUserConfig("sysdata", "useUnique", "0") == "1";
            }
        }

        /// <summary>
        /// 检查是否已使用唯一管理（用于追溯上次价格）
        /// </summary>
        public static bool UseUniqueManageType
        {
            get
            {
                // Same pattern as UseUnique, but for the UniqueManageType key.
                return AppUtils.CheckUserConfig("sysdata", "UniqueManageType", "0") == "1";
            }
        }

        /// <summary>
        /// 检查是否使用了追溯上次价格参数
        /// </summary>
        public static bool UseUniqueTracePrice
        {
            get
            {
                // Price tracing needs tailBackPrice set to "1" and UseUniqueManageType on. Because
                // && short-circuits, the second key is read only when the first is set.
                return AppUtils.CheckUserConfig("sysdata", "tailBackPrice", "0") == "1" && UseUniqueManageType;
            }
        }

        /// <summary>
        /// 检查唯一码是否已出库，并获得提示信息
        /// </summary>
        /// <param name="vchcode"></param>
        /// <param name="vchType"></param>
        /// <param name="btypeid"></param>
        /// <param name="ptypeid"></param>
        /// <param name="colorid"></param>
        /// <param name="sizeid"></param>
        /// <param name="uniqueCode"></param>
        /// <param name="message"></param>
        /// <returns>true:已出库</returns>
        public static bool CheckUniqueHasOut(string vchcode, string vchType, string branchid, string branchid2, string btypeid, string ptypeid, int colorid, int sizeid, string uniqueCode, out string message)
        {
            // message starts empty, so callers get an empty string on every path that does not
            // fill it. Types outside the list return false without touching the database. This
            // list includes 232 but not 224, unlike CheckIsUniqueSetting.
            message = "";
            switch (vchType)
            {
                case "11":
                case "45":
                case "212":
                case "218":
                case "222":
                case "234":
                case "139":
                case "232":
                    break;
                default:
                    return false;
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject outparms = new HashObject();
                // A null or empty vchcode is sent as "0".
                dbHelper.AddParameter("vchcode", string.IsNullOrEmpty(vchcode) ? "0" : vchcode);
                dbHelper.AddParameter("vchtype", vchType);
                dbHelper.AddParameter("branchid", branchid);
                dbHelper.AddParameter("branchid2", branchid2);
                dbHelper.AddParameter("btypeid", btypeid);
                dbHelper.AddParameter("ptypeid", ptypeid);
                dbHelper.AddParameter("colorid", colorid);
                dbHelper.AddParameter("sizeid", sizeid);
                dbHelper.AddParameter("uniquecode", uniqueCode);
                // msg is registered as an output parameter and read back from outparms after the
                // call.
                dbHelper.AddOutputParameter("msg", "");
                // The procedure's return value decides the result. Any positive value fills
                // message from msg, but only 1 returns true, so a return of 2 gives a message and
                // false.
                int v = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("CheckUniqueHasOut", out outparms);
                if (v > 0)
                {
                    message = outparms["msg"].ToString();
                }
                return v == 1;
            }
        }

        /// <summary>
        /// 追溯上次价格
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="branchid"></param>
        /// <param name="btypeid"></param>
        /// <param name="ptypeid"></param>
        /// <param name="colorid"></param>
        /// <param name="sizeid"></param>
        /// <param name="uniqueCode"></param>
        /// <returns></returns>
        public static IHashObject QueryUniqueTracePrice(string vchType, string branchid, string btypeid, string ptypeid, int colorid, int sizeid, string uniqueCode)
        {
            // Only types 45 and 234 trace a price, and only when UseUniqueTracePrice is on; every
            // other case returns null before any SQL is built.
            if ((vchType != "45" && vchType != "234") || !UseUniqueTracePrice)
            {
                return null;
            }
            // Placeholders: {0} is the column matched against @typeid, {1} the source vchtype, and
            // {2} and {3} are colorid and sizeid inlined as integers. The newest match by
            // AccountTime wins.
            string sql = "select top 1 u.TracePrice,u.TraceDisCount from dlyndx n inner join PtypeUniqueCode U on n.vchcode=u.vchcode where n.{0}=@typeid and n.vchtype = {1} and u.uniquecode=@uniquecode and u.ptypeid=@ptypeid and u.colorid={2} and u.sizeid={3}  order by n.AccountTime desc";
            // btypeid is required even for 234, where the filter uses branchid instead.
            if (string.IsNullOrEmpty(btypeid) || string.IsNullOrEmpty(uniqueCode))
            {
                return null;
            }
            else
            {
                string typeid;
                switch (vchType)
                {
                    case "45":
                        // For 45, the template becomes "n.btypeid=@typeid and n.vchtype = 11 ..."
                        // with the partner id as typeid.
                        sql = string.Format(sql, "btypeid", 11, colorid, sizeid);
                        typeid = btypeid;
                        break;
                    case "234":
                        // For 234, the query filters type-222 bills on branchid2, with branchid as
                        // the value; a null branchid is sent as an empty string.
                        sql = string.Format(sql, "branchid2", 222, colorid, sizeid);
                        typeid = branchid ?? "";
                        break;
                    default:
                        return null;
                }
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@typeid", typeid);
                    dbHelper.AddParameter("@uniquecode", uniqueCode);
                    dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                    // Returns the row with TracePrice and TraceDisCount, or whatever
                    // SelectFirstRow gives when nothing matches.
                    IHashObject item = dbHelper.SelectFirstRow(sql);
                    return item;
                }
            }
        }

        /// <summary>
        /// 获得单据信息
        /// </summary>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        public static IHashObjectList GetBillInfoEx(int vchcode,bool isOrder)
        {
            // Picks the order or non-order index table. Only the non-order table is queried for
            // the pdate, petypeid, rdate and retypeid columns.
            string tablename = isOrder ? "DlyNdxOrderB" : "DlyNdxB";
            IHashObject data = null;
            // Each date is set to null when its employee id is empty, so a date appears only
            // alongside a recorded employee. Names come from correlated employee subqueries.
            string sql = "select case when isnull(metypeid,'')='' then null else mdate end mdate";
            sql += ",(select fullname from employee e where e.typeid=n.metypeid) metypename";
            // For orders, empty literals keep the pdate and petypename keys present; rdate and
            // retypename are not selected at all.
            if (isOrder)
                sql += ",'' pdate,'' petypename";
            else
            {
                sql += ",case when isnull(petypeid,'')='' then null else pdate end pdate";
                sql += ",(select fullname from employee e where e.typeid=n.petypeid) petypename";
                sql += ",case when isnull(retypeid,'')='' then null else rdate end rdate";
                sql += ",(select fullname from employee e where e.typeid=n.retypeid) retypename";
            }
            sql += " from " + tablename + " n where n.vchcode={0}";
            IHashObject auditBill = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // vchcode is formatted into the SQL as an int.
                data = dbHelper.SelectFirstRow(string.Format(sql, vchcode));
                // Takes the approval record with IfAudit 1 and the highest passsteps for this bill
                // and index type.
                auditBill = dbHelper.SelectFirstRow(string.Format("select top 1 * from AuditingBill where ifaudit=1 and vchcode={0} and BillIndexType={1} order by passsteps desc", vchcode, (isOrder ? "0" : "1")));
                if (auditBill != null && !string.IsNullOrEmpty(auditBill.GetValue<string>("billdetail", "")))
                {
                    // Creates data when the bill row is missing, so approval details can still be
                    // returned.
                    if (data == null) data = new HashObject();
                    // billdetail is split on 'и', and the element at Length-2 is used, so at least
                    // two pieces are required. For example, "aжbжcиxжyжzи" splits into three
                    // parts, and the middle one, "xжyжz", supplies the fields below.
                    string[] pass = auditBill.GetValue<string>("billdetail").Split('и');
                    string detail = pass[pass.Length - 2];
                    string[] items = detail.Split('ж');
                    // Fields 0 and 2 of the chosen entry become audate and auetypename ("x" and
                    // "z" in the example), so the entry needs at least three 'ж'-separated fields.
                    data["audate"] = items[0];
                    data["auetypename"] = items[2];
                }
            }

            if (data != null)
            {
                // Non-empty dates are rewritten as yyyy-MM-dd text. The ContainsKey checks matter
                // when data was created from the approval record alone or came from the order
                // query.
                if (data.ContainsKey("mdate") && !string.IsNullOrEmpty(data.GetValue<string>("mdate")))
                    data["mdate"] = data.GetValue<DateTime>("mdate").ToString("yyyy-MM-dd");
                if (data.ContainsKey("pdate") && !string.IsNullOrEmpty(data.GetValue<string>("pdate")))
                    data["pdate"] = data.GetValue<DateTime>("pdate").ToString("yyyy-MM-dd");
                if (data.ContainsKey("rdate") && !string.IsNullOrEmpty(data.GetValue<string>("rdate")))
                    data["rdate"] = data.GetValue<DateTime>("rdate").ToString("yyyy-MM-dd");
            }
            // Always returns a one-element list. The element is null when neither the bill row nor
            // an approval record was found.
            IHashObjectList list = new HashObjectList();
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Creates the goods bill service class registered for VchType in VchConfig.VchClassType,
        /// passing pgService and VchType to its constructor. Any failure is caught and null is
        /// returned, so callers must check for null. Failures include an unknown key, a missing
        /// class, a constructor error, or a class that does not implement IGoodsBillService.
        /// </summary>
        public static IGoodsBillService GetGoodsBillServerice(PageService pgService, string VchType)
        {
            IGoodsBillService services = null;
            try
            {
                // Type.GetType resolves a name without an assembly only for types in the calling
                // assembly or mscorlib, so the registered names must be resolvable that way.
                Type vchType = Type.GetType((string)VchConfig.VchClassType[VchType.ToString()]);

                if (vchType == null)
                {
                    // The empty catch below catches this exception, so its text never reaches the
                    // caller; only the null result does.
                    throw new Exception("单据类型不在定义范围，不能打开单据！");
                }
                // The class needs a constructor that takes (PageService, string) in that order.
                services = (IGoodsBillService)Activator.CreateInstance(vchType, pgService, VchType);
            }
            catch
            {
            }
            return services;

        }

        /// <summary>
        /// Same reflective lookup as GetGoodsBillServerice, but casts to IMoneyBillService. A
        /// goods-only class, or any other failure, also yields null.
        /// </summary>
        public static IMoneyBillService GetMoneyBillServerice(PageService pgService, string VchType)
        {
            IMoneyBillService services = null;
            try
            {
                Type vchType = Type.GetType((string)VchConfig.VchClassType[VchType.ToString()]);

                if (vchType == null)
                {
                    throw new Exception("单据类型不在定义范围，不能打开单据！");
                }
                services = (IMoneyBillService)Activator.CreateInstance(vchType, pgService, VchType);
            }
            catch
            {
            }
            return services;

        }
    }
}
