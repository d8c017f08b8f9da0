/*
 * Serves the member points and balance adjustment bill. Initialize picks view or edit mode from
 * the optional view parameter and loads the bill's data by nid and ntype. Web methods let the page
 * look up base info, card holders, a new bill code and card details. SaveAdjustData checks the
 * card, the handler and the date against the database, then runs Gp_DealAdjust inside a
 * transaction and returns its code. Every database call opens its own helper in a using block, so
 * no connection state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Collections;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipXftzBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string nid = PageParams["nid"].ToString();
            string ntype = PageParams["ntype"].ToString();
            string view = PageParams.ContainsKey("view") ? PageParams["view"].ToString() : "";
            // Operator precedence makes this view == "v" (any case) ? true : (BillEditEmployee &&
            // UserID != "00001"), so view mode always sets it and edit mode sets it only under
            // that config and user condition.
            Context["viewe"] = view.ToLower() == "v" ? true : UserConfig.BillEditEmployee && UserInfo.UserID != "00001" ? true : false;
            Context["view"] = view.ToLower() == "v" ? true : false;
            Context["showprint"] = view.ToLower() == "v" ? true : false;
            // showok is the inverse of view and showprint: edit mode sets only showok, view mode
            // sets view and showprint.
            Context["showok"] = view.ToLower() == "v" ? false : true;
            Context["XftzDataSource"] = GetVipAdjustData(nid, ntype);
        }

        public IHashObject GetVipAdjustData(string nid, string ntype)
        {
            using (DbHelper _db = AppUtils.CreateDbHelper())
            {
                // The procedure takes the user name rather than the id; its first row is returned
                // as the whole bill, so it must yield at least one row.
                IList<IHashObject> list = _db.ProcedureSelect("Web_GetVipAdjustData", new object[] { UserInfo.UserName, nid, ntype });
                return list[0];
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="usercodeOrfullname">编码或名称</param>
        /// <returns>返回查询结果</returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject Search(String usercodeOrfullname)
        {
            return CarpaServer.Vch.BillUtils.QueryBaseInfo("1", usercodeOrfullname);
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetBname(string cardno)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@cardno", cardno);
                // Parameterized lookup; the result is the first matching row (bname, vipcardcode),
                // or null when no card has that code.
                IHashObject he = db.SelectFirstRow("select top 1 bname,vipcardcode from nVipCardSign WHERE vipcardcode = @cardno");
                if (he == null)
                    return null;
                return he;
            }

        }
        [WebMethod]
        [NeedSyncProxy]
        public String GetBillCode(string ntype, string billdate)
        {
            // A blank or whitespace-only date is rejected before any database work.
            if (billdate.Trim() == "")
                throw new Exception("单据日期不能为空！");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@nFlag", ntype);
                db.AddParameter("@strDate", billdate);
                // Gp_GetAdjustCode fills the @BillCode output parameter from the type flag and
                // date; the value is read back from the output hash under that same name.
                db.AddOutputParameter("@BillCode", "");
                IHashObject outputvaleus;
                db.ExecuteOutputParameterProcedureAndReturnValue("Gp_GetAdjustCode", out outputvaleus);
                return outputvaleus["@BillCode"].ToString();
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetVipDetail(string vipcardcode, DateTime billdate)
        {
            return new VipCardHelp().GetVipDetail(vipcardcode, billdate);
        }
   
        /// <summary>
        /// 保存积分调整和余额调整
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public Int32 SaveAdjustData(HashObject obj)
        {
            int result = 0;
            using (DbHelper _db = AppUtils.CreateDbHelper())
            {
                // Checks run in this order and each throws its own message. First, the card must
                // exist. Next, the handler must be a leaf employee (SonNum = 0) that is not
                // deleted. Last, the card must not be deleted and its EndDate must be on or after
                // the bill date.
                _db.AddParameter("@cardno", obj["cardno"].ToString().Trim());
                DataRow dr = _db.ExecuteFirstRowSQL("select top 1 1 from nVipCardSign WHERE vipcardcode = @cardno");
                if (dr == null)
                    throw new Exception("请录入正确的卡号！");
                _db.AddParameter("@etypeid", obj["etypeid"].ToString().Trim());
                DataRow dr1 = _db.ExecuteFirstRowSQL("select top 1 1 from Employee WHERE typeid = @etypeid AND SonNum = 0 AND Deleted = 0");
                if (dr1 == null)
                    throw new Exception("经手人不正确！");
                _db.AddParameter("@cardno", obj["cardno"].ToString().Trim());
                _db.AddParameter("@billdate", obj["billdate"].ToString().Trim());
                DataRow dr2 = _db.ExecuteFirstRowSQL("SELECT VipCardID FROM nVipCardSign WHERE VipCardCode=@cardno AND Deleted='0' AND EndDate>=@billdate");
                if (dr2 == null)
                    throw new Exception("单据日期不能大于会员卡的有效期！");
                _db.AddParameter("@Checke", UserInfo.UserID);
                _db.AddParameter("@BillCode", obj["billcode"].ToString());
                _db.AddParameter("@BillDate", obj["billdate"].ToString());
                // The handler's full name is stored, resolved from etypeid, and ntype is fixed at
                // 1 for this save.
                _db.AddParameter("@Employee", AppUtils.GetBaseFullName("employee", obj["etypeid"].ToString()));
                _db.AddParameter("@CardNo", obj["cardno"].ToString());
                _db.AddParameter("@UpMoney", obj["upcost"].ToString());
                _db.AddParameter("@DownMoney", obj["downcost"].ToString());
                _db.AddParameter("@SumMoney", obj["sumcost"].ToString());
                _db.AddParameter("@Reason", obj["reason"].ToString());
                _db.AddParameter("@isSend",obj["issend"].ToString());
                _db.AddParameter("@ntype",1);
                // The transaction starts only after every validation query has passed, so a
                // rejected save never opens one.
                _db.BeginTransaction();//方法开始执行事务
                result = _db.ExecuteReturnValueProcedure("Gp_DealAdjust");
                // A negative return from Gp_DealAdjust rolls back; zero or positive commits.
                // Either way the raw code is returned to the caller.
                if (result < 0)
                {
                    _db.RollbackTransaction();//事务回滚
                }
                else
                {
                    _db.CommitTransaction();
                }
            }
            return result;
        }
        
    }
}
