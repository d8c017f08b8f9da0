/*
 * Login-only page service for bill type 171 built on GoodsBillService. Initialize adds permission
 * flags, repair-mode and warranty lists, and field visibility to Context; CreateBillHelper
 * supplies a RepairCallBillHelper; two web methods serve fault-description and base-info lookups.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using System;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class RepairCallBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["VaildataSave"] = Limit.LIMIT_WX_CALL_BILL_VCHPASS;
            Context["LoadAuditBill"] = Limit.LIMIT_WX_CALL_BILL_LOAD;
            // Reads the value base.Initialize already placed in Context, so it must follow that
            // call; e.g. 10 becomes 9, and a null converts to 0, giving -1.
            Context["DefaultRowCount"] = Convert.ToInt32(Context["DefaultRowCount"]) - 1;
            Context["RepairMode"] = RepairBillUtils.GetRepairMode();
            Context["BaoXiu"] = RepairBillUtils.GetBaoXiu();

            Context["BillUpFileVisible"] = UserInfo.IsAdmin || Limit.LIMIT_BILL_UPLOADFILES;

            OperatorBillAuthority baf = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(171));
            Context["expenseVisible"] = baf.CanShow("expense");
            Context["commentVisible"] = baf.CanShow("comment");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RepairCallBillHelper(dbHelper);
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetErrDes(IHashObject filterStr)
        {
            // Opens its own DbHelper for this call and disposes it when the lookup returns.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                RepairCallBillHelper helper = new RepairCallBillHelper(dbHelper);
                return helper.GetErrDes(filterStr);
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetEtype(IHashObject filterStr)
        {
            // A missing filterstr converts to an empty string before the query.
            return BillUtils.QueryBaseInfo("1", Convert.ToString(filterStr["filterstr"]));
        }
    }
}
