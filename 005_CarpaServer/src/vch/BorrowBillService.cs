/*
 * Serves the borrow bill page on top of the generic goods bill service. Initialize adds flags for
 * file upload and for the qty and base fields, using operator rights for bill type 71. The helper
 * creates, loads and saves the bills. It uses 71 again for new bills and for the attachment check,
 * and it adds the default account and currency to new and loaded bills. It passes the
 * showsourcebill parameter to the index loader, and saving goes through PassVchLendBorrow.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
	[NeedLogin]
    public class BorrowBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            // Admins always see the upload control; everyone else needs LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            OperatorBillAuthority auth = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(71));
            bool qtyVisible = auth.CanShow("qty");
            bool baseVisible = auth.CanShow("base");
            Context["qtyVisible"] = qtyVisible;
            Context["baseVisible"] = baseVisible;
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // showsourcebill defaults to "0" when the page does not pass it.
            return new BorrowBillHelper(dbHelper, PageParams.GetValue<string>("showsourcebill", "0"));
        }
    }

    public class BorrowBillHelper : GoodsBillHelper
    {
        private string showSourceBill { get; set; }

        public BorrowBillHelper(DbHelper dbHelper, string showsourcebill)
            : base(dbHelper)
        {
            showSourceBill = showsourcebill;
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sbac = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sbac;
        }
        public override IHashObject NewBill()
        {
            IHashObject sbac = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 71);
            // The system default account and currency fields are copied onto the new bill.
            sbac.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject SaleBill = BillUtils.LoadLendBowrrowBillIndex(dbHelper, billnumberId, showSourceBill);
            // An id with no bill index returns null before any detail, attachment or currency
            // loading.
            if (SaleBill == null) return null;
            SaleBill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 71);
            // Line details are loaded into the bill under the "LendBill" key.
            BillUtils.LoadLendBorrowBill(dbHelper, SaleBill, "LendBill");
            IHashObject sbac = GetSysBaseAccountCurrency();
            sbac.CopyTo(SaleBill);
            return SaleBill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchLendBorrow pass = new PassVchLendBorrow();
            // Saving goes through PassVchLendBorrow, and its result list is returned as it is.
            return pass.Pass(bill);
        }
    }
}
