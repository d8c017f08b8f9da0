/*
 * Serves the fixed asset purchase bill page, a money bill of type 84. Initialize sets audit,
 * validation and upload rights, treats a read-only grid as balance processing, and turns operator
 * rights for type 84 into visibility flags for total, ntotal and base fields. The helper creates
 * new money bills with the base account currency entries, loads existing ones with their
 * attachment flag and money details, and saves through PassAchMoneyBill.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System;
using System.Collections.Generic;
using CarpaServer.Repair;
using CarpaServer.Service;
using System.Windows.Forms;
using CarpaServer.Account;
using CarpaServer.AC;

namespace CarpaServer.Vch
{

    [NeedLogin]
    public class FixedBuyBillService : MoneyBillService
    {
        override public void Initialize()
        {
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_FIXED_BUY_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_FIXED_BUY_VCHPASS;
            // BalanceProcess is true only when GridReadOnly is "1".
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1";
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : CarpaServer.Limit.LIMIT_BILL_UPLOADFILES;
            //部分字段权限

            OperatorBillAuthority operatorbillauthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(84));
            // These three flags come from the operator's rights for bill type 84, checked one
            // field at a time.
            Context["totalVisible"] = operatorbillauthority.CanShow("total");
            Context["ntotalVisible"] = operatorbillauthority.CanShow("ntotal");
            Context["baseVisible"] = operatorbillauthority.CanShow("base");
        }

        /// <summary>
        /// The base MoneyBillService uses this helper for new, load and save calls.
        /// </summary>
        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new FixedBuyBillHelper(dbHelper);
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }

    }

    public class FixedBuyBillHelper : MoneyBillHelper
    {
        public FixedBuyBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {

        }

        /// <summary>
        /// 币种信息
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sys = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sys;
        }


        public override IHashObject NewBill()
        {
            IHashObject sys = GetSysBaseAccountCurrency();

            // Starts a blank type 84 money bill, then the currency entries are copied onto it.
            IHashObject result = BillUtils.NewMoneyBill(dbHelper, 84);
            sys.CopyTo(result);
            return result;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill number gives null, so no detail load is attempted.
            if (bill == null)
                return null;
            //该单据是否附加了文件
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 84);
            // Reads the money lines into the bill under the "MoneyBill" name after the header and
            // file flag are set.
            BillUtils.LoadMoneyBill(dbHelper, bill, "MoneyBill");

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving posts the bill through the money bill posting and returns its result list.
            PassAchMoneyBill vch = new PassAchMoneyBill();
            return vch.Pass(bill);
        }

    }
}
