/*
 * Handles entry of amounts on stored-value VIP cards: Initialize puts page parameters, a keying-in
 * permission flag and the POS time into Context, and the web methods check a card, its upgrade
 * eligibility and whether its points may be converted to money. CheckVipCardInfo runs the
 * FZGetVipCardInfo procedure and turns its return code into a message. GetVipCardInfo(IHashObject)
 * calls it first, and only when the code is not negative does it load the card's VIPCards row. The
 * int overloads read a summary row that joins vipcards with VipCardExpand; the JM variant limits
 * franchise operators to cards issued by their own branch.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Ajax;
using AppUtils = CarpaServer.AppUtils;
using Galbenia.Web.Script;
using VchServiceUtils_Data = CarpaServer.vch.VchServiceUtils_Data;
using VipPageHelper = CarpaServer.Vip.VipPageHelper;
namespace CarpaServer.vch.Retail
{
    /// <summary>
    /// 储值卡金额输入
    /// </summary>
    public class StoreMoneyCard_InputMoneyService : PageService
    {
        /// <summary>
        /// 服务端初始化
        /// 
        /// </summary>
        public override void Initialize()
        {

            // Runs the base page setup first; the entries below are then added to Context for the
            // page.
            base.Initialize();
            Context["VipDS"] = PageParams;
            // True when the user ID is "00000" or when UserLimit.QJQX_KEYIN is set; either one is
            // enough.
            Context["QJQX_HYKZCJPLR"] = AppUtils.UserInfo.UserID == "00000" || UserLimit.QJQX_KEYIN;
            Context["PosTime"] = AppUtils.PosTime;
            AppUtils.GetDigits(Context);
        }
        //校验VIP卡信息
        [NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public Galbenia.Web.Script.IHashObject GetVipCardInfoEx(Galbenia.Web.Script.IHashObject Params)
        {
            // Delegates to GetVipCardInfo, so the caller gets the same returndata, returnmessage
            // and vipinfo result.
            return GetVipCardInfo(Params);
        }

        //判断某张VIP卡是否允许升级
        [NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public bool VIPCardIsAllowAdd(string cardId)
        {
            bool result = VipPageHelper.VIPCardIsAllowAdd(cardId);

            return result;
        }

        //判断此卡是否允许积分消费
        [NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject IsAllowScoreToMoney(int cardId)
        {
            string errmsg = "";
            // errmsg starts empty and is passed by ref, so ReturnMsg stays "" unless the helper
            // sets it.
            var ok = VipPageHelper.IsAllowScoreToMoney(cardId, ref errmsg);
            // Packs the flag and the message into a result with the keys ReturnValue and
            // ReturnMsg.
            IHashObject ro = new HashObject();

            ro["ReturnValue"] = ok;
            ro["ReturnMsg"] = errmsg;

            return ro;
        }

        /// <summary>
        /// 验证VIP信息
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        public static IHashObject CheckVipCardInfo(IHashObject Params)
        {
            IHashObject returnVal = new HashObject();
            IHashObject output_paras = new HashObject();

            // The helper is disposed when the using block ends, after the procedure has run.
            using (var helper = AppUtils.CreateDbHelper())
            {
                // Lower-case field names let later lookups such as "cardid" in GetVipCardInfo use
                // lower-case keys.
                helper.FieldNameToLower = true;
                helper.AddParameter("cardno", Params.GetValue<string>("cardno"));
                helper.AddParameter("total", 0);
                // The values given here only seed the output parameters; the procedure fills them
                // in.
                helper.AddOutputParameter("password", "");
                helper.AddOutputParameter("cardid", 0);
                helper.AddOutputParameter("vipdiscount", 0.00);
                helper.AddOutputParameter("undointegral", 0.00);
                helper.AddOutputParameter("holdername", "");
                helper.AddOutputParameter("holdertel", "");
                helper.AddOutputParameter("holderadd", "");
                helper.AddOutputParameter("balance", 0.00);
                // For franchise operators the branch is the logged-in user's branch; otherwise it is
                // taken from the "bctypeid" entry of Params.
                helper.AddParameter("branchId", AppUtils.UserInfo.IsJmOperator ? (AppUtils.UserInfo.BranchID + "") : Params.GetValue<string>("bctypeid"));
                // isBack and isCheckFillLimit fall back to 0 when Params does not contain them.
                helper.AddParameter("isBack", Params.GetValue<int>("isBack", 0));

                helper.AddParameter("isCheckFillLimit", Params.GetValue<int>("isCheckFillLimit", 0));

                //VIP卡是否需要输入密码(0.不需要输入,1.需要输入,VIP卡异常(停用,冻结,挂失,作废),返回-1)
                helper.AddOutputParameter("IsInputPwd", 0);
                //VIP卡是否允许升级(0:允许,小于0:录入限制小计金额-AllowAdd的值)
                helper.AddOutputParameter("AllowAdd", 0);
                helper.AddOutputParameter("DiscountMode", 0);

                // The procedure's return code becomes returndata, and its output parameters are
                // gathered into output_paras.
                int returnValue = helper.ExecuteOutputParameterProcedureAndReturnValue("FZGetVipCardInfo", out output_paras);
                //获取Vip卡信息
                returnVal["returndata"] = returnValue;
                // Only code 0 attaches vipinfo. Codes -1 to -9 each set a message naming the card
                // number; for example, -4 with cardno "A1" reports that card A1 does not exist.
                // Codes -8 and -10 share a franchise message that has no {0}, so the card number
                // is dropped. Any other code leaves returnmessage unset.
                switch (returnValue)
                {
                    case 0:
                        returnVal["returnmessage"] = "";
                        returnVal["vipinfo"] = output_paras;
                        break;
                    case -1:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡已停用！", Params.GetValue<string>("cardno"));
                        break;
                    case -2:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡已挂失！", Params.GetValue<string>("cardno"));
                        break;
                    case -3:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡已作废！", Params.GetValue<string>("cardno"));
                        break;
                    case -4:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡不存在！", Params.GetValue<string>("cardno"));
                        break;
                    case -5:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡没有发卡！", Params.GetValue<string>("cardno"));
                        break;
                    case -6:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡适用范围不正确！", Params.GetValue<string>("cardno"));
                        break;
                    case -7:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡有效期范围不正确！", Params.GetValue<string>("cardno"));
                        break;
                    case -10:
                    case -8:
                        returnVal["returnmessage"] = string.Format("加盟商机构只能使用本机构发的卡进行储值支付！", Params.GetValue<string>("cardno"));
                        break;
                    case -9:
                        returnVal["returnmessage"] = string.Format("卡号为“{0}”的VIP卡类型不允许储值，不能退回金额到卡上!", Params.GetValue<string>("cardno"));
                        break;
                }
            }

            return returnVal;
        }

        /// <summary>
        /// 获取Vip卡信息
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        public static IHashObject GetVipCardInfo(IHashObject Params)
        {
            IHashObject retParms = CheckVipCardInfo(Params);

            // On a negative code the check result is returned unchanged, with its message.
            if (retParms.GetValue<int>("returndata") < 0) return retParms;
            using (var helper = AppUtils.CreateDbHelper())
            {
                IHashObject vipinfo = retParms["vipinfo"] as IHashObject;
                //获取卡详细信息
                string sql = string.Format("select * from VIPCards where cardid={0}", vipinfo.GetValue<int>("cardid"));
                IHashObject vipinfo2 = helper.SelectFirstRow(sql);
                // When no row exists, returndata is forced to -1 and a generic message replaces
                // the procedure's result.
                if (vipinfo2 == null)
                {
                    retParms["returndata"] = -1;
                    retParms["returnmessage"] = "未能取得Vip信息！";
                    return retParms;
                }
                // Passes the table row and the procedure outputs to CopyHashObject with false; the
                // table row is then returned as vipinfo in place of the procedure outputs.
                VchServiceUtils_Data.CopyHashObject(vipinfo2, vipinfo, false);
                retParms["returnmessage"] = "";
                retParms["vipinfo"] = vipinfo2;
            }

            return retParms;
        }

        /// <summary>
        /// 获取VIP卡信息
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <returns></returns>
        public static IHashObject GetVipCardInfo(int vipcardid)
        {
            IHashObject retParms = new HashObject();
            using (var helper = AppUtils.CreateDbHelper())
            {
                // The first matching row replaces the empty HashObject. Columns are aliased
                // (vipno, spareItegral, edallItegral, edHandID, edBaseIntgeral), and VipCardExpand
                // is matched on the card's cardtypeid.
                retParms = helper.SelectFirstRow("select a.cardid,a.cardno as vipno,a.unDoIntegral as spareItegral,a.allintegral as edallItegral,a.holderid as edHandID,b.base as edBaseIntgeral from vipcards a,VipCardExpand b where a.cardid=" + vipcardid.ToString() + " and a.cardtypeid=b.cardid");
            }
            return retParms;
        }

        /// <summary>
        /// 获取VIP卡信息(加盟商)
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <returns></returns>
        public static IHashObject GetVipCardInfoJM(int vipcardid)
        {
            IHashObject retParms = new HashObject();
            using (var helper = AppUtils.CreateDbHelper())
            {
                // Franchise operators also filter on HandOutDept equal to their branch ID, with
                // any single quotes doubled, so cards issued elsewhere give no row.
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    retParms = helper.SelectFirstRow("select a.cardid,a.cardno as vipno,a.unDoIntegral as spareItegral,a.allintegral as edallItegral,a.holderid as edHandID,b.base as edBaseIntgeral from vipcards a,VipCardExpand b where a.cardid=" + vipcardid.ToString() + " and a.cardtypeid=b.cardid and a.HandOutDept='" + (AppUtils.UserInfo.BranchID + "").Replace("'", "''") + "'");
                }
                else
                {
                    // Non-franchise users get the same query without a branch filter.
                    retParms = helper.SelectFirstRow("select a.cardid,a.cardno as vipno,a.unDoIntegral as spareItegral,a.allintegral as edallItegral,a.holderid as edHandID,b.base as edBaseIntgeral from vipcards a,VipCardExpand b where a.cardid=" + vipcardid.ToString() + " and a.cardtypeid=b.cardid ");
                }
            }
            return retParms;
        }
    }
}
