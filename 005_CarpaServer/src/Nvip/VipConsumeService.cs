/*
 * Runs the member consumption management page. Initialize puts a paged data source and two
 * permission flags into the page context, and ClearPoint zeroes a card's points by writing an
 * adjustment bill through Gp_DealAdjust inside a transaction. VipConsumeDataSource blanks its
 * filter keys and, on each query, hands them through VipConsumeDataSourceHelper to the
 * Web_QueryNvipCardConsume procedure.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Data;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipConsumeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["VipConsumeDataSource"] = new VipConsumeDataSource(PageParams);
            Context["xftz"] = Limit.LIMIT_VIP_XFTZ_BILL;
            Context["jfcl"] = Limit.LIMIT_VIP_JFCL_BILL;
            Context["repname"] = AppUtils.productName == "V3" ? "会员卡消费管理" : "会员消费管理";
            Context["viewText"] = AppUtils.productName == "V3" ? "查看会员明细" : "查看会员明细";
            Context["colname"] = AppUtils.productName == "V3" ? "会员" : "会员";

        }
        [WebMethod]
        public bool ClearPoint(string vipCardNo, string checker, decimal money)
        {
            // Without the points-clearing permission the call returns false before a bill code is
            // even requested.
            if (!Convert.ToBoolean(Limit.LIMIT_VIP_JFCL_BILL)) return false;
            string code = new VipJftzBillService().GetBillCode("JFC", DateTime.Now.ToString("yyyy-MM-dd"));
            HashObject _params = new HashObject();
            _params["Checke"] = UserInfo.UserID;
            _params["BillCode"] = code;
            _params["BillDate"] = DateTime.Now.ToString("yyyy-MM-dd");
            _params["Employee"] = checker;
            _params["CardNo"] = vipCardNo;
            // The sign of money picks the column: 150 gives UpMoney "0", DownMoney "150", SumMoney
            // "-150"; -20 gives UpMoney "20", DownMoney "0", SumMoney "20"; 0 gives "0"
            // everywhere.
            _params["UpMoney"] = money > 0 ? "0" : Convert.ToString(-money);
            _params["DownMoney"] = money > 0 ? money.ToString() : "0";
            _params["SumMoney"] = Convert.ToString(0 - money);
            _params["Reason"] = "积分清零";
            _params["isSend"] = "0";
            _params["nType"] = 2;
            // An empty bill code ends the call with false and no database work.
            if (code != string.Empty)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.BeginTransaction();
                    int result = dbHelper.ExecuteReturnValueProcedure("Gp_DealAdjust", _params);
                    // The adjustment is committed only when the procedure returns 0; any other
                    // value rolls it back and the caller receives false.
                    if (result == 0) dbHelper.CommitTransaction();
                    else dbHelper.RollbackTransaction();

                    return result == 0;
                }
            }
            else return false;
        }
    }

    [Serializable]
    public class VipConsumeDataSource : XWDbPagerDataSource
    {
        public VipConsumeDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Starts from the page parameters but overwrites every filter and sort key with an
            // empty string, whatever the page sent for them.
            queryParams = pageParams;
            queryParams["kh"] = "";     //卡号
            queryParams["ckr"] = "";    //持卡人
            queryParams["bz"] = "";     //标志
            queryParams["lx"] = "";     //类型
            queryParams["zt"] = "";     //状态
            queryParams["etypeid"] = "";
            queryParams["je"] = "";
            queryParams["jf"] = "";
            queryParams["sortfield"] = "";
            queryParams["sorttype"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            VipConsumeDataSourceHelper helper = new VipConsumeDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class VipConsumeDataSourceHelper
    {
        DbHelper dbHelper;
        public VipConsumeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
        {         

            // The current user id and the filters are passed in this fixed order after the
            // procedure name; a new filter has to be added both here and to the constructor
            // defaults.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QueryNvipCardConsume"
                , UserInfo.UserID
                , queryParams["kh"]
                , queryParams["ckr"]
                , queryParams["bz"]
                , queryParams["lx"]
                , queryParams["zt"]
                , queryParams["etypeid"]
                , queryParams["je"]
                , queryParams["jf"]
                , queryParams["sortfield"]
                , queryParams["sorttype"]));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
