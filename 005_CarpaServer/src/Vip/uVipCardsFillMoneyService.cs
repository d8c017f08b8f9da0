/*
 * Backs a VIP card top-up page. Initialize builds one form record into the context, either
 * prefilled from card parameters or blank. The web methods look up a card id by number, find the
 * fill-money rule for a card and amount, and run the top-up stored procedure under a newly drawn
 * voucher number. For Jm operators the branch is fixed to the operator's own branch, both on the
 * page and when saving.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using System.Data.SqlClient;
using CarpaServer.vch;

namespace CarpaServer.Vip
{
    public class uVipCardsFillMoneyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info;

            // The presence of vctypeid selects prefilled mode 1 with showenable false; otherwise
            // the blank mode 0 record is used with showenable true.
            if (PageParams.ContainsKey("vctypeid"))
            {
                info = GetAtype();

                // These parameters are read with ToString, so cardno, holdername and savemoney
                // must be non-null whenever vctypeid is given.
                info["vipno"] = PageParams["cardno"].ToString();
                info["cardid"] = Convert.ToInt32(PageParams["vctypeid"].ToString());
                info["ckr"] = PageParams["holdername"].ToString();

                info["jsr"] = AppUtils.UserInfo.UserName;
                info["jsrid"] = AppUtils.UserInfo.UserID;

                info["czrq"] = AppUtils.GetCruDate();
                // The before and after amounts both start from the same savemoney value, formatted
                // to two decimals.
                info["czqje"] = AppUtils.FormatNumberZero(PageParams["savemoney"].ToString(), "total", 2);

                info["czhje"] = AppUtils.FormatNumberZero(PageParams["savemoney"].ToString(), "total", 2);

                info["mode"] = "1";



                // Jm operators get their own branch filled in and the branch control disabled;
                // other users choose a branch, so BCtypeid stays unset here.
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    Context["isBranchEnable"] = false;
                    info["BCtypeid"] = AppUtils.UserInfo.BranchID;
                    info["cfullname"] = AppUtils.UserInfo.BranchName;
                }
                else
                {
                    Context["isBranchEnable"] = true;
                }
                Context["info"] = info;

                Context["showenable"] = false;
            }
            else
            {
                info = GetAtype();
                info["vipno"] = "";
                info["cardid"] = "";
                info["ckr"] = "";

                info["jsr"] = AppUtils.UserInfo.UserName;
                info["jsrid"] = AppUtils.UserInfo.UserID;

                info["czrq"] = AppUtils.GetCruDate();
                info["czqje"] = "0";

                info["czhje"] = "0";

                info["mode"] = "0";



                // Same branch rule as the prefilled case, so both modes lock or free the branch
                // the same way.
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    Context["isBranchEnable"] = false;
                    info["BCtypeid"] = AppUtils.UserInfo.BranchID;
                    info["cfullname"] = AppUtils.UserInfo.BranchName;
                }
                else 
                {
                    Context["isBranchEnable"] = true;
                }
                Context["info"] = info;

                Context["showenable"] = true;

            }
            Context["VIPCZ_YXFSCZ"] = UserLimit.VIPCZ_YXFSCZ;

            AppUtils.GetDigits(Context);
        }

        [WebMethod]
        [NeedSyncProxy]
        public string VipCardId(string vipCardNo)
        {
            // The card number is bound as a parameter, and a null number is sent as DBNull; a null
            // scalar result becomes an empty string instead of throwing.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@cardno", (object)vipCardNo ?? DBNull.Value);
                Object cardID = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno=@cardno");
                if (cardID == null)
                    return "";
                return cardID.ToString();

            }

        }

        /// <summary>
        /// Seeds every form record with empty account id and name; both Initialize branches build
        /// on it.
        /// </summary>
        private IHashObject GetAtype()
        {
            IHashObject info = new HashObject();

            info["atypeid"] = "";
            info["afullname"] = "";
            return info;
        }

        private IHashObject GetAtypeDefault()
        {
            IHashObject info;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                info = dbHelper.SelectFirstRow("SELECT typeid,fullname FROM Atype where deleted=0 and typeid='" +
                        "000010000300001" + "'");
            }

            return info;
        }

        [WebMethod]
        public int VIPDYCZ(IHashObject data)
        {
            int ret = 0;
            IHashObject info = new HashObject();
            // A new voucher number is drawn for voucher type 125, dated today and with
            // ismustnosame set, before anything is written, then passed as strNumber.
            info["vchtype"] = 125;
            info["date"] = AppUtils.DateToStr(DateTime.Now.Date);
            info["ismustnosame"] = 1;
            string newVchCode = "";
            newVchCode = VchServiceUtils_BaseInfo.GetVchNumber(info, this);

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@DateTime", data["czrq"].ToString());
                dbHelper.AddParameter("@CardId", data["cardid"].ToString());
                dbHelper.AddParameter("@Etypeid", data["jsrid"].ToString());
                dbHelper.AddParameter("@Atypeid", data["atypeid"].ToString());
                // Jm operators always save to their own branch, ignoring any BCtypeid the page
                // sends; other users must send BCtypeid.
                string branchId = AppUtils.UserInfo.IsJmOperator
                    ? AppUtils.UserInfo.BranchID.ToString()
                    : data["BCtypeid"].ToString();
                dbHelper.AddParameter("@BranchId", branchId);
                dbHelper.AddParameter("@FillMoney", Convert.ToDouble(data["je"].ToString()));
                dbHelper.AddParameter("@TVchcode", 0); //这个现在不用
                dbHelper.AddParameter("@Comment", data["bz"].ToString());
                dbHelper.AddParameter("@IfTrans", 0); //这个现在不用
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                dbHelper.AddParameter("@strNumber", newVchCode);
                // The procedure's return value is passed back unchanged as the method result.
                ret = dbHelper.ExecuteReturnValueProcedure("FZCardsFillMoneyPro");
            }
            return ret;
        }

        [WebMethod]
        public IHashObject VIPMoneyRule(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An empty or missing cardid returns null without querying.
                if (string.IsNullOrEmpty(data.GetValue<string>("cardid")))
                    return null;
                // Selects a rule for the card's type whose range holds the amount, with BeginMoney
                // inclusive and EndMoney exclusive: je 150 matches 100–200 but not 50–150. If
                // ranges overlap, the lowest BeginMoney wins. A missing je counts as 0.
                return dbHelper.SelectFirstRow(
                    string.Format(@"  SELECT TOP 1  vr.* FROM dbo.VipFillMoneyRule vr INNER JOIN dbo.VipCards vc ON vc.CardTypeID=vr.OrderId WHERE vc.CardID={0} AND {1} < EndMoney AND {1} >= BeginMoney ORDER BY BeginMoney ",
                    data.GetValue<int>("cardid"),
                    data.GetValue<decimal>("je", 0)
                    ));
            }
        }
    }
}
