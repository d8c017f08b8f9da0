/*
 * Serves the payment bill page. PayBillService puts permission and visibility flags into the
 * context, answers receivable and payable balance lookups as web methods, and passes bill
 * creation, loading and saving to PayBillHelper through CreateBillHelper. The helper builds new
 * bills from the money bill template, loads saved bills with their balance state, attachment flag
 * and money details, and saves through PassAchPay. The authority lookup, template and attachment
 * check all use type code 66.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// Pay 的摘要说明
    /// </summary>
    [NeedLogin]
    public class PayBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_PAY_VCHPASS;
            // GridReadOnly is set by base.Initialize, so it must already exist. Balance processing
            // is on only when its value is "1".
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            // Administrators always see the upload control. Other users need the upload
            // permission.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            CarpaServer.Service.OperatorBillAuthority o = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(66));

            // The total column shows only when the operator may see it and the system uses foreign
            // currency.
            Context["totalVisible"] = o.CanShow("total") && SysData.IsForeignCurrency;
            Context["ntotalVisible"] = o.CanShow("ntotal");
            Context["baseVisible"] = o.CanShow("base");
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new PayBillHelper(dbHelper);
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBtypeArApTotal(string btypeid, string stypeid)
        {
            // The third argument is an empty string here. GetBtypeArApTotalByCID passes the
            // caller's cid instead.
            return Stat.StatUtils.GetBtypeArApTotal(btypeid, stypeid, "");
        }

        /// <summary>
        /// 根据结算单位ID,经手人获取应收款,应付余款。
        /// 出入库单据需要继续使用原來的这个函数，不能使用新的这个函数(GetBtypeArApTotalByCID)代替
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBtypeArApTotalByCID(string btypeid, string stypeid,string cid)
        {
            return Stat.StatUtils.GetBtypeArApTotalByCID(btypeid, stypeid, cid);
        }

        [WebMethod]
        [NeedSyncProxy]
        public decimal GetBtypeArAp(IHashObject param)
        {
            // Each lookup opens its own DbHelper and disposes it when the call returns.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return Stat.StatUtils.GetBtypeArAp(dbHelper, param);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public decimal GetBtypeArApByCID(IHashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return Stat.StatUtils.GetBtypeArApByCID(dbHelper, param);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetArApFromBType(IHashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return Stat.StatUtils.GetArApFromBtype(dbHelper, param);
            }
        }
    }

    /// <summary>
    /// The dbHelper comes from the service and is used for every read the helper makes.
    /// </summary>
    public class PayBillHelper : MoneyBillHelper
    {
        public PayBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sysCurrency = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sysCurrency;
        }

        public override IHashObject NewBill()
        {
            // The currency fields are fetched before the template is built and are merged into the
            // bill last.
            IHashObject sysCurrency = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, 66);
            // A new bill starts with no balance details, marked as not balanced, and with empty
            // total strings.
            bill["balancedetails"] = null;
            bill["ifbalance"] = false;
            bill["araptotal"] = "";
            bill["ysyftotal"] = "";

            sysCurrency.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // If no bill index is found, null is returned and no detail loading runs.
            if (bill == null) return null;


            // The balanced state is read from the database by bill id, while balance details are
            // reset to null.
            bill["ifbalance"] = BillUtils.CheckPayGatherBillBalance(dbHelper, billnumberId);
            bill["balancedetails"] = null;

            /*附件*/
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 66);
            // Money details are added to the same bill object under the "paybill" key, after the
            // header flags are set.
            BillUtils.LoadMoneyBill(dbHelper, bill, "paybill");

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed entirely to PassAchPay, and its result list is returned as it is.
            PassAchPay pass = new PassAchPay();
            return pass.Pass(bill);

        }
    }
}
