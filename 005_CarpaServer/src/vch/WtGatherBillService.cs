/*
 * Hooks bill type 141 into the shared goods-bill service. Initialize turns permission rights and
 * the user's column rights into Context visibility and read-only flags. CreateBillHelper returns
 * WtGatherBillHelper for new, load and save work. Tax and discount columns show only when both the
 * grid type flag already in Context and the column right allow it. The helper matches the type 143
 * helper except for bill type 141 and the detail argument "3".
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
    public class WtGatherBillService : GoodsBillService
    {
        public override void Initialize()
        {
            // base.Initialize must run first, because the lines below read GridReadOnly,
            // taxgridtype and discountgridtype from Context without setting them.
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_GATHERING_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_COMMISSION_SALE_GATHERING_VCHPASS;
            // GridReadOnly is compared as text: "1" makes BalanceProcess true, and any other value
            // makes it false.
            Context["BalanceProcess"] = ((Context["GridReadOnly"].ToString() == "1" ? true : false));
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(141));
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");
            // The casts require taxgridtype and discountgridtype to hold booleans; && skips
            // CanShow when the grid flag is false.
            Context["taxVisible"] = (Boolean)Context["taxgridtype"] && authority.CanShow("tax");
            Context["taxpriceVisible"] = (Boolean)Context["taxgridtype"] && authority.CanShow("taxprice");
            Context["taxtotalVisible"] = (Boolean)Context["taxgridtype"] && authority.CanShow("taxtotal");
            Context["discountVisible"] = (Boolean)Context["discountgridtype"] && authority.CanShow("discount");
            Context["discountpriceVisible"] = (Boolean)Context["discountgridtype"] && authority.CanShow("discountprice");
            Context["discounttotalVisible"] = (Boolean)Context["discountgridtype"] && authority.CanShow("discounttotal");
            Context["baseVisible"] = authority.CanShow("base");
            // Read-only flags, unlike the visibility flags, ignore the tax and discount grid
            // flags.
            Context["qtyReadonly"] = authority.CanReadonly("qty");
            Context["priceReadOnly"] = authority.CanReadonly("price");
            Context["totalReadOnly"] = authority.CanReadonly("total");
            Context["taxReadOnly"] = authority.CanReadonly("tax");
            Context["taxpriceReadOnly"] = authority.CanReadonly("taxprice");
            Context["taxtotalReadOnly"] = authority.CanReadonly("taxtotal");
            Context["discountReadOnly"] = authority.CanReadonly("discount");
            Context["discountpriceReadOnly"] = authority.CanReadonly("discountprice");
            Context["discounttotalReadOnly"] = authority.CanReadonly("discounttotal");
            // Price adjustment needs both the LIMIT_QP_PRICEADJUST right and a GridReadOnly of
            // "0". A value that is neither "0" nor "1" leaves this flag and BalanceProcess false.
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0";
        }
        [WebMethod]
        public IHashObject LoadOldSendBill(string oldBillnumberid, int billType, string ktypeid, string ids)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The connection is disposed after LoadOldBill has produced the value being
                // returned.
                return BillUtils.LoadOldBill(db, oldBillnumberid, billType, ktypeid, "CommissionBill", ids);
            }
        }
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new WtGatherBillHelper(dbHelper);
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount()
        {
            // Returns the system setting directly, without opening a database connection here.
            return SysData.IfValidateAccount;
        }
    }
    public class WtGatherBillHelper : GoodsBillHelper
    {
        public WtGatherBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject  GetSysBaseAccountCurrency()
        {
            IHashObject obj = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return obj;
        }

        public override IHashObject NewBill()
        {
            IHashObject obj = GetSysBaseAccountCurrency();
            // 141 matches the bill type used for column rights in Initialize and for the file
            // check in LoadBill.
            IHashObject buyBill = BillUtils.NewGoodsBill(dbHelper, 141);
            obj.CopyTo(buyBill);
            return buyBill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject buyBill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill number returns null before the file flag or details are read.
            if (buyBill == null) return null;
            buyBill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 141);
            // Details load with "CommissionBill" and "3", where the type 143 helper passes "1".
            BillUtils.LoadBuySaleBillDetails(dbHelper, buyBill, "CommissionBill", "3");
            return buyBill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchCommission pass = new PassVchCommission();
            // Saving goes through PassVchCommission, the same path the type 143 helper uses.
            return pass.Pass(bill);
        }
    }
}
