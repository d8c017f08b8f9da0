/*
 * Prepares the page for processing one card's integral, then saves it. Initialize loads card info
 * when a "vipcardid" parameter is given and locks the card-number field, sets branchid from the
 * user's branch, and passes the billopen mode on. VipCardInfo and GetVipBase look up card details
 * for the page. SaveIntgeral stamps a new UpdateTag on the card and runs FZSetIntegralTransact,
 * returning its failure codes at once. Otherwise it records each filled gift row with
 * FZSetIntegralLargess against the order id the transaction returned.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Management;
using CarpaServer.vch.Retail;
namespace CarpaServer.Vip
{
    /// <summary>
    /// 会员卡积分处理
    /// </summary>
    public class ZalbenixDealPointService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject Parameter = new HashObject();
            int vipCardId = base.PageParams.GetValue<Int32>("vipcardid", 0);//当前会员卡id
            bool vipEnabled = true;
            if (vipCardId != 0)
            {
                // GetVipCardInfoJM may return null; the check below swaps in an empty object so
                // the keys set next always have a target.
                Parameter = StoreMoneyCard_InputMoneyService.GetVipCardInfoJM(vipCardId);
                vipEnabled = false;
            }
            if (Parameter == null)
                Parameter = new HashObject();

            // Only users whose BranchID begins with "00004" keep their own id as branchid; all
            // others get an empty string.
            if (AppUtils.UserInfo.BranchID.ToString().Substring(0, 5) == "00004")
            {
                Parameter["branchid"] = AppUtils.UserInfo.BranchID.ToString();

            }
            else
            {
                Parameter["branchid"] = "";
            }
            base.Context["obj"] = Parameter;

            base.Context["vipEnabled"] = vipEnabled;//vip卡号是否可编辑
            //充值模式OR积分模式
            base.Context["billopen"] = base.PageParams.GetValue<Int32>("billopen", 0).ToString();

            AppUtils.GetDigits(base.Context);
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject VipCardInfo(string vipCardNo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null card number is treated as an empty string; when no card matches, an empty
                // object is returned, and otherwise every value is returned as a string.
                DataTable dt = dbHelper.ExecuteSQL("select cardid,holderid,allintegral,undointegral,cardtypeid from vipcards where cardno='" + (vipCardNo ?? "").Replace("'", "''") + "'");
                IHashObject result = new HashObject();
                if (dt != null && dt.Rows.Count > 0)
                {
                    result["cardid"] = dt.Rows[0]["cardid"].ToString();
                    result["holderid"] = dt.Rows[0]["holderid"].ToString();
                    result["allintegral"] = dt.Rows[0]["allintegral"].ToString();
                    result["undointegral"] = dt.Rows[0]["undointegral"].ToString();
                    result["cardtypeid"] = dt.Rows[0]["cardtypeid"].ToString();
                }

                return result;
            }
        }

        [WebMethod]
        public string GetVipBase(string vipcardtypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Reads the base value from the card type's expand row where ExpandType is 2.
                IHashObject objs = dbHelper.SelectFirstRow("Select base from VipCardExpand Where ExpandType=2 and cardid='" + (vipcardtypeid ?? "").Replace("'", "''") + "' ");
                return objs.GetValue<string>("base");
            }

        }

        [WebMethod]
        public int SaveIntgeral(IHashObject data)
        {
            int result = 0;
            #region 处理积分
            string cardid = data.GetValue<string>("cardid");
            double IntegralGetValue;
            double curIntegralUse;
            string fromComment;
            // edcurtegral is the integral gained and edundointegral the integral used; the
            // procedure call below takes the used amount first.
            IntegralGetValue = data.GetValue<Double>("edcurtegral");
            curIntegralUse = data.GetValue<Double>("edundointegral");
            fromComment = data.GetValue<string>("Memo1");
            IList integralList = data.GetValue<IList>("Gridlist");
            int TypeIdWastage = 0;

            IHashObject outParamters = new HashObject();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Fetches a new UpdateTag for VipCards from XW_GetUpdateTag and writes it onto the
                // card before the integral transaction runs.
                object outTag = 0;
                dbHelper.AddParameter("@BaseType", "VipCards");
                dbHelper.AddOutputParameter("@UpdateTag", outTag);
                IHashObject param = dbHelper.ExecuteOutputParameterProcedure("XW_GetUpdateTag");

                // cardid goes through Convert.ToInt64, so a card id that isn't numeric throws here
                // before any change is made.
                string sqlupdate = "update vipcards set UpdateTag = " + Convert.ToInt32(param["@UpdateTag"]) + " where cardid =" + Convert.ToInt64(cardid);
                dbHelper.ExecuteNonQuerySQL(sqlupdate);

                // Arguments are positional, in the procedure's parameter order; outParamters
                // receives the outputs, including the orderid used for the gifts below.
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue(
              "FZSetIntegralTransact", out outParamters
              , cardid
              , TypeIdWastage//废弃的物料
              , curIntegralUse
              , IntegralGetValue
              , 0
              , fromComment

              , AppUtils.UserInfo.UserID//操作员id
              );
            }
            // The codes -1, -2, -3 and -9 are returned unchanged before any gift is recorded; any
            // other value goes on to the gift step.
            if (result == -1)
            {
                result = -1;
                return result;
            }
            else if (result == -2)
            {
                result = -2;
                return result;
            }
            else if (result == -3)
            {
                result = -3;
                return result;
            }
            else if (result == -9)
            {
                result = -9;
                return result;
            }
            string orderid = outParamters.GetValue<string>("orderid");

            #region 赠送礼品
            int result1 = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Rows with no qty or typeid, or with an empty value for either, are skipped.
                foreach (IHashObject row in integralList)
                {
                    if (row == null)
                        continue;
                    if (!row.ContainsKey("qty"))
                        continue;
                    string str = row["qty"] == null ? "" : row["qty"].ToString();
                    if (string.IsNullOrEmpty(str))
                        continue;
                    if (!row.ContainsKey("typeid"))
                        continue;
                    string str2 = row["typeid"] == null ? "" : row["typeid"].ToString();
                    if (string.IsNullOrEmpty(str2))
                        continue;


                    result1 = dbHelper.ExecuteReturnValueProcedure("FZSetIntegralLargess",
                              cardid//卡号
                              , 0
                              , Convert.ToInt32(orderid)//交易单据流水号
                              , row.GetValue<string>("fullname")//名称 
                              , Convert.ToDouble(row.GetValue<Double>("qty"))//数量 
                              );
                    // A -1 from any gift sets the result to -4, but the loop goes on, so later
                    // gifts are still recorded; with no gift failures the transaction's return
                    // value is returned.
                    if (result1 == -1)
                    {
                        result = -4;
                    }
                }
            }
            #endregion
            return result;
            #endregion
        }





    }
}
