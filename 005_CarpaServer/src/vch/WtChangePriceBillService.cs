/*
 * Hooks bill type 143 into the shared goods-bill service. Initialize adds permission flags and
 * column visibility for that type, and CreateBillHelper supplies WtChangePriceBillHelper. The
 * helper merges the system base account currency into new bills and loads saved bills with their
 * file flag and details. It saves through PassVchCommission.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class WtChangePriceBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHPASS;
            // Admins always get the upload control; other users depend on LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // Column rights are looked up for the user and bill type 143, the same type that
            // NewBill and LoadBill use.
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(143));
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");
            Context["baseVisible"] = authority.CanShow("base");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new WtChangePriceBillHelper(dbHelper);
        }
    }
    public class WtChangePriceBillHelper : GoodsBillHelper
    {
        public WtChangePriceBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject obj = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return obj;
        }

        public override IHashObject NewBill()
        {
            IHashObject obj = GetSysBaseAccountCurrency();
            IHashObject buyBill = BillUtils.NewGoodsBill(dbHelper, 143);
            // The base account currency object is copied into the freshly created bill before it
            // is returned.
            obj.CopyTo(buyBill);
            return buyBill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject buyBill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A bill number with no index row returns null before any details are loaded.
            if (buyBill == null) return null;
            buyBill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 143);
            // Details are loaded with "CommissionBill" and "1"; the type 141 helper passes "3"
            // instead.
            BillUtils.LoadBuySaleBillDetails(dbHelper, buyBill, "CommissionBill", "1");
            return buyBill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchCommission pass = new PassVchCommission();
            // Saving goes through PassVchCommission, and its returned list is passed back
            // unchanged.
            return pass.Pass(bill);
        }
    }
}
