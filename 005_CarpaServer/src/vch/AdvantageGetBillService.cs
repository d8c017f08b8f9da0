/*
 * Configures the advantage bill page and uses AdvantageGetBillHelper for bill work. Besides the
 * permission flags, it exposes web methods for totals and serial lookup. Each of these opens its
 * own DbHelper, which is disposed when the call returns. One more method reports whether account
 * validation is on.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using CarpaServer;


namespace CarpaServer.Vch
{
    [NeedLogin]
    public class AdvantageGetBillService : GoodsBillService
    {

        #region PageService 成员

        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_GET_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_ADVANTAGE_GET_VCHPASS;
            // GridReadOnly is read from Context after base.Initialize, and BalanceProcess is true
            // only when it holds "1".
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1";
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // A missing isini counts as "0", so pages opened without it are treated as normal
            // bills.
            Context["isnormalbill"] = PageParams.GetValue<string>("isini", "0") == "0" ? true : false;
        }
        #endregion
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new AdvantageGetBillHelper(dbHelper);
        }

        [WebMethod]
        public IHashObject CalcTotal(HashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.AdvantageCalcTotal(dbHelper, param);
            }
        }

        [WebMethod]
        public IHashObject GetSerial(HashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Serial lookup reuses the price protection serial search.
                return BillUtils.PriceProtectSerialSearch(dbHelper,param);
            }
        }
        [WebMethod, NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
    }
}
