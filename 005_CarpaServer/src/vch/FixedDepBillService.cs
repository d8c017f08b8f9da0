/*
 * Serves the fixed asset depreciation bill page, bill type 78, on top of the money bill service.
 * Initialize adds two permission flags to the context: loading audited bills and validated save.
 * It also sets file upload visibility and the total, ntotal and base column flags from operator
 * rights for type 78. The helper creates a new bill with the system default account and currency.
 * It loads a bill from its index plus the money lines and saves through PassAchMoneyBill.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
	[NeedLogin]
    public class FixedDepBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_FIXED_DEPRECIATION_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_FIXED_DEPRECIATION_VCHPASS;
            // Admins always see the upload control; other users need LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            OperatorBillAuthority auth = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(78));
            bool totalVisible = auth.CanShow("total");
            bool ntotalVisible = auth.CanShow("ntotal");
            bool baseVisible = auth.CanShow("base");
            Context["totalVisible"] = totalVisible;
            Context["ntotalVisible"] = ntotalVisible;
            Context["baseVisible"] = baseVisible;
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new FixedDepBillHelper(dbHelper);
        }
    }

    // 固定资产折旧单
    public class FixedDepBillHelper : MoneyBillHelper
    {
        public FixedDepBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            return VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
        }

        // 新建账单
        public override IHashObject NewBill()
        {
            IHashObject rate = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, 78);
            // The default account and currency fields are copied onto the new bill.
            rate.CopyTo(bill);
            return bill;
        }

        // 装载账单
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject SaleBill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing index returns null before the attachment and line loading.
            if (SaleBill == null) return null;
            SaleBill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 78);
            // Money lines are loaded into the bill under the "MoneyBill" key.
            BillUtils.LoadMoneyBill(dbHelper, SaleBill, "MoneyBill");

            return SaleBill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassAchMoneyBill pass = new PassAchMoneyBill();
            // Saving goes through PassAchMoneyBill, and its result list is returned unchanged.
            return pass.Pass(bill);
        }
    }
}
