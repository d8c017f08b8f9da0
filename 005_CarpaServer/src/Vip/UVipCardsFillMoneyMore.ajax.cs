/*
 * Backs a page that tops up several VIP cards with one amount in one request. Initialize builds
 * the form model with empty account fields and the selected card list from PageParams. For
 * IsJmOperator users it locks the branch to their own. VIPCZMore then handles each selected card
 * in turn: it obtains a voucher number and runs FZCardsFillMoneyPro on one shared DbHelper. Each
 * procedure return code selects a message, and all messages are appended to a single result
 * string.
 */
using System;
using System.Data;

using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using System.Collections.Generic;
using AppBase = CarpaServer.AppUtils;

namespace CarpaServer.Vip
{
    public class UVipCardsFillMoneyMoreService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The value is taken with as, so a missing or non-list entry becomes null and is
            // stored as null.
            IList list = PageParams["vipdatalist"] as IList;
            IHashObject model = GetAtype();
            model["vipdatalist"] = list;
            // IsJmOperator users cannot choose a branch: the field is disabled and prefilled with
            // their own branch id and name.
            if (AppUtils.UserInfo.IsJmOperator)
            {
                Context["isBranchEnable"] = false;
                model["BCtypeid"] = AppUtils.UserInfo.BranchID;
                model["cfullname"] = AppUtils.UserInfo.BranchName;
            }
            else
            {
                Context["isBranchEnable"] = true;
            }
            Context["info"] = model;
            Context["VIPCZ_YXFSCZ"] = UserLimit.VIPCZ_YXFSCZ ;
            AppUtils.GetDigits(Context);
        }
        private IHashObject GetAtype()
        {
            IHashObject model = new HashObject();
            model["atypeid"] = "";
            model["afullname"] = "";
            return model;
        }
        private IHashObject GetAtypeDefault()
        {
            IHashObject result;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                result = dbHelper.SelectFirstRow("SELECT typeid,fullname FROM Atype where deleted=0 and typeid='000010000300001'");
            }
            return result;
        }
        [WebMethod]
        public string VIPCZMore(IHashObject fillinfo)
        {
            string msg;
            string atypeid = fillinfo.GetValue<string>("atypeid");
            string bz;
            Double je = fillinfo.GetValue<Double>("je");
            bz = fillinfo.GetValue<string>("bz");
            string bctypeid = fillinfo.GetValue<string>("BCtypeid");
            // Despite its name, msg holds today's date as yyyy-MM-dd and serves as the top-up date
            // for every card.
            msg = DateTime.Today.ToString("yyyy-MM-dd");
            IList svList = (IList)fillinfo.GetValue<IList>("vipdatalist");
            string str = "";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObject fillObj = new HashObject();
                // Each list item must be an IHashObject with vctypeid and cardno. fillObj is
                // reused and overwritten on every pass.
                foreach (IHashObject sv in svList)
                {
                    fillObj["cardid"] = sv["vctypeid"];
                    fillObj["cardno"] = sv["cardno"];
                    fillObj["czrq"] = msg;
                    fillObj["atypeid"] = atypeid;
                    fillObj["je"] = je;
                    fillObj["bz"] = bz;
                    IHashObject vchInfo = new HashObject();
                    // A fresh voucher number of type 125, dated today, is requested for each card,
                    // so every top-up is posted under its own number.
                    vchInfo["vchtype"] = 125;
                    vchInfo["date"] = AppUtils.DateToStr(DateTime.Now.Date);
                    vchInfo["ismustnosame"] = 1;
                    string calculateNumber = "";
                    calculateNumber = CarpaServer.vch.VchServiceUtils_BaseInfo.GetVchNumber(vchInfo, this);
                    string operatorId = AppUtils.UserInfo.UserID;
                    db.AddParameter("@DateTime", fillObj["czrq"].ToString());
                    db.AddParameter("@CardId", fillObj["cardid"].ToString());
                    db.AddParameter("@Etypeid", operatorId);
                    db.AddParameter("@Atypeid", fillObj["atypeid"].ToString());
                    db.AddParameter("@BranchId", bctypeid);
                    // The amount round-trips through a string back to a double; for example, je 50
                    // becomes "50" and then 50.0.
                    db.AddParameter("@FillMoney", Convert.ToDouble(fillObj["je"].ToString()));
                    db.AddParameter("@TVchcode", 0);
                    db.AddParameter("@Comment", fillObj["bz"].ToString());
                    db.AddParameter("@IfTrans", 0);
                    db.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                    db.AddParameter("@strNumber", calculateNumber);
                    // A return of 0 appends a success line. Returns of -1, -2 and -3 append a
                    // per-card failure line, and the loop continues with the next card. Returns of
                    // -6 and -7 append a general message and stop the loop, leaving later cards
                    // untouched. Any other code adds nothing.
                    int n = db.ExecuteReturnValueProcedure("FZCardsFillMoneyPro");
                    if (n == 0)
                    {
                        str += fillObj["cardno"].ToString() + "号卡充值成功。";
                    }
                    if (n == -1)
                    {
                        str += fillObj["cardno"].ToString() + "号卡充值失败，请检查系统是否开帐或者在月结存及开帐日期之前。";
                    }
                    if (n == -2)
                    {
                        str += fillObj["cardno"].ToString() + "号卡余额不足，负储值操作失败。";
                    }
                    if (n == -3)
                    {
                        str += fillObj["cardno"].ToString() + "号卡充值失败，请检查该卡是否停用，挂失，过期，废除等。";
                    }
                    else if (n == -6)
                    {
                        str += "试用版到期,不能执行充值操作。";
                        break;
                    }
                    else if (n == -7)
                    {
                        str += "程序版本错误,不能执行充值操作。";
                        break;
                    }
                }
            }
            // Messages are concatenated with only their own closing punctuation between them. An
            // empty card list returns an empty string.
            return str;
        }
    }

}
