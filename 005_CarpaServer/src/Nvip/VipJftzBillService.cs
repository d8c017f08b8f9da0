/*
 * Serves the VIP points adjustment bill page. Initialize reads nid and ntype from the page
 * parameters. It derives view-mode flags from the optional view parameter and loads the bill's
 * starting data through Web_GetVipAdjustData. The web methods support the editing flow: look up
 * base info, find a card, fetch a bill code and card details, and finally save. SaveAdjustData
 * checks the card, the employee and the bill date in that order. It then runs Gp_DealAdjust in a
 * transaction and commits only when the return value is not negative.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using CarpaServer.Service;
using CarpaServer.Vch;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipJftzBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string nid = PageParams["nid"].ToString();
            string ntype = PageParams["ntype"].ToString();
            // view is optional and defaults to an empty string. Each comparison below lowercases
            // it, so "V" and "v" both mean read-only view mode.
            string view = !PageParams.ContainsKey("view") ? "" : PageParams["view"].ToString();

            // The employee field is locked in view mode, or when the BillEditEmployee setting is
            // on and the user is not 00001.
            Context["viewe"] = view.ToLower() == "v" || (UserConfig.BillEditEmployee && UserInfo.UserID != "00001");
            Context["view"] = view.ToLower() == "v";
            // The give option is shown only outside view mode, and only for users with
            // LIMIT_GIVE_VCHTYPE.
            Context["viewzp"] = view.ToLower() == "v" ? false : (Limit.LIMIT_GIVE_VCHTYPE ? true : false);
            Context["showprint"] = view.ToLower() == "v";
            Context["showok"] = view.ToLower() != "v";

            Context["JftzDataSource"] = GetVipAdjustData(nid, ntype);
            Context["MinCanUseCent"] = UserConfig.MinCanUseCent ? "1" : "0";
        }

        public IHashObject GetVipAdjustData(string nid, string ntype)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                // Only the first row of the procedure result is used, so the procedure must return
                // at least one row. The current user name goes first in the argument order.
                IHashObject RowInfo = dbh.ProcedureSelect("Web_GetVipAdjustData", new object[] { UserInfo.UserName, nid, ntype })[0];
                return RowInfo;
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject Search(string usercodeOrfullname)
        {
            // Passes the fixed kind "1" together with the search text, which may be a user code or
            // a full name.
            return BillUtils.QueryBaseInfo("1", usercodeOrfullname);
        }

        /// <summary>
        /// 获取持卡人
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetBname(string cardno)
        {
            string bname = "";
            string begincent = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@cardno", cardno);
                // Returns the first card row with this code, with begincent and totalcent turned
                // to 0 when null, or null when no card matches.
                IHashObject row = dbHelper.SelectFirstRow("select top 1 bname,vipcardcode,isnull(begincent,0) as begincent,isnull(totalcent,0) as totalcent from nVipCardSign WHERE vipcardcode = @cardno");
                if (row != null)
                {
                    bname = row["bname"].ToString() == "" ? "jdoe" : row["bname"].ToString();
                    begincent = (decimal)row["begincent"] + (decimal)row["totalcent"] == 0 ? "" : (((decimal)row["begincent"] + (decimal)row["totalcent"]).ToString());
                }
                return row;
            }
        }

        [WebMethod, NeedSyncProxy]
        public string GetBillCode(string ntype, string billdate)
        {
            // A blank or whitespace-only date is rejected before any database call.
            if (billdate.Trim() == "") throw new System.Exception("单据日期不能为空！");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nFlag", ntype);
                dbHelper.AddParameter("@strDate", billdate);
                // @BillCode is an output parameter that Gp_GetAdjustCode fills, and it is read
                // back by name from rets.
                dbHelper.AddOutputParameter("@BillCode", "");
                IHashObject rets;
                dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_GetAdjustCode", out rets);
                return rets["@BillCode"].ToString();
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetVipDetail(string vipcardcode, DateTime billdate)
        {
            return new VipCardHelp().GetVipDetail(vipcardcode, billdate);
        }

        [WebMethod]
        public int SaveAdjustData(HashObject obj)
        {
            int retvalue = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@cardno", ((object)obj["cardno"]).ToString().Trim());
                // First check: the card code must exist in nVipCardSign.
                DataRow row = dbHelper.ExecuteFirstRowSQL("select top 1 * from nVipCardSign WHERE vipcardcode = @cardno");
                if (row == null)
                    throw new System.Exception("请录入正确的卡号！");

                dbHelper.AddParameter("@etypeid", ((object)obj["etypeid"]).ToString().Trim());
                // Second check: the employee must exist, must not be deleted, and must have SonNum
                // 0.
                DataRow row2 = dbHelper.ExecuteFirstRowSQL("select top 1 1 from Employee WHERE typeid = @etypeid AND SonNum = 0 AND Deleted = 0");
                if (row2 == null)
                    throw new System.Exception("经手人不正确！");

                dbHelper.AddParameter("@cardno", ((object)obj["cardno"]).ToString().Trim());
                dbHelper.AddParameter("@billdate", ((object)obj["billdate"]).ToString().Trim());
                // Third check: the card must not be deleted and its EndDate must be on or after
                // the bill date. All three checks run before the transaction, so a rejected save
                // writes nothing.
                DataRow row3 = dbHelper.ExecuteFirstRowSQL("SELECT VipCardID FROM nVipCardSign WHERE VipCardCode=@cardno AND Deleted='0' AND EndDate>=@billdate");
                if (row3 == null)
                    throw new System.Exception("单据日期不能大于会员卡的有效期！");

                dbHelper.AddParameter("@Checke", UserInfo.UserID);
                dbHelper.AddParameter("@BillCode", ((object)obj["billcode"]).ToString());
                dbHelper.AddParameter("@BillDate", ((object)obj["billdate"]).ToString());
                // The procedure receives the employee's full name, looked up from etypeid, rather
                // than the id.
                dbHelper.AddParameter("@Employee", AppUtils.GetBaseFullName("employee", ((object)obj["etypeid"]).ToString()));
                dbHelper.AddParameter("@CardNo", ((object)obj["cardno"]).ToString());
                dbHelper.AddParameter("@UpMoney", ((object)obj["upcost"]).ToString());
                dbHelper.AddParameter("@DownMoney", ((object)obj["downcost"]).ToString());
                dbHelper.AddParameter("@SumMoney", ((object)obj["sumcost"]).ToString());
                dbHelper.AddParameter("@Reason", ((object)obj["reason"]).ToString());
                dbHelper.AddParameter("@isSend", "0");
                dbHelper.AddParameter("@ntype", 2);

                // A negative return value rolls the transaction back; zero or a positive value
                // commits. In both cases the value goes back to the caller, so -1 means nothing
                // was saved.
                dbHelper.BeginTransaction();
                retvalue = dbHelper.ExecuteReturnValueProcedure("Gp_DealAdjust");
                if (retvalue < 0)
                {
                    dbHelper.RollbackTransaction();
                }
                else
                {
                    dbHelper.CommitTransaction();
                }
            }
            return retvalue;
        }
    }
}
