/*
 * Serves the commission buy-back bill page for bill type 146. Initialize sets permission flags and
 * per-operator column visibility, and the tax and discount columns also depend on grid type flags
 * from the base. GetBillType reports 146 to the base, and StBackBillHelper creates, loads and
 * saves the bills. Loading reads the index and commission details. When the operator lacks the
 * cost price permission, it marks the bill and each detail row with nocostlimit.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// Summary description for StBack
    /// </summary>
    [NeedLogin]
    public class StBackBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_BACK_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_COMMISSION_BUY_BACK_VCHPASS;
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            CarpaServer.Service.OperatorBillAuthority o = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(146));
            Context["qtyVisible"] = o.CanShow("qty");
            Context["priceVisible"] = o.CanShow("price");
            Context["totalVisible"] = o.CanShow("total");
            // Tax columns show only when the base enabled the tax grid type and the operator may
            // see them. The cast requires taxgridtype to hold a bool.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && o.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && o.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && o.CanShow("taxtotal");
            // Discount columns follow the same rule with discountgridtype.
            Context["discountVisible"] = (bool)Context["discountgridtype"] && o.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && o.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && o.CanShow("discounttotal");
            Context["baseVisible"] = o.CanShow("base");

            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;

            // && binds tighter than ?:. So price adjustment is on only when the user has the
            // permission and the grid is editable ("0").
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0" ? true : false;

        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new StBackBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return 146;
        }

        [WebMethod]
        public IHashObject LoadOldGaherBill(string oldBillnumberid, int billType, string ktypeid, string ids)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The earlier bill is read from the CommissionBill source, and ktypeid and ids are
                // passed through as the client sent them.
                return BillUtils.LoadOldBill(dbHelper, oldBillnumberid, billType, ktypeid, "CommissionBill", ids);
            }
        }
    }

    public class StBackBillHelper : GoodsBillHelper
    {
        public StBackBillHelper(DbHelper dbHelper)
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
            IHashObject sysCurrency = GetSysBaseAccountCurrency();
            // The template uses the same type 146 that GetBillType reports.
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 146);

            sysCurrency.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null) return null;

            /*附件*/
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 146);

            // Details come from the same CommissionBill source that LoadOldGaherBill uses.
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "CommissionBill", "3");
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                // The cast requires details to be loaded as a HashObjectList. Each detail row gets
                // the same flag as the header.
                HashObjectList dtlList = (HashObjectList)bill["details"];
                for (int i = 0; i < dtlList.Count; i++)
                {
                    dtlList[i]["nocostlimit"] = true;
                }
            }
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed wholly to PassVchCommission, and its result list is returned.
            PassVchCommission pass = new PassVchCommission();
            return pass.Pass(bill);
        }
    }
}
