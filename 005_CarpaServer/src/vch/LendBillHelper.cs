/*
 * Creates, loads and saves lend/borrow bills for the goods bill framework. New and loaded bill
 * views both get the ledger's base-currency fields from VoucherBillUtils copied into them. Saving
 * hands the whole bill to PassVchLendBorrow and returns its result list.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common;
using Galbenia.Web.Script;
using CarpaServer.AC;
namespace CarpaServer.Vch
{
    /// <summary>
    /// 借入借出单。
    /// </summary>
    public class LendBillHelper : GoodsBillHelper
    {
        private string showSourceBill
        {
            get;
            set;
        }

        /// <summary>
        /// The showsourcebill flag is kept for LoadBill, which passes it to the bill index query.
        /// </summary>
        public LendBillHelper(DbHelper dbHelper,string showsourcebill ) : base(dbHelper) 
        {
            showSourceBill = showsourcebill;
        }


        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject typeRate = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return typeRate;
        }

        public override IHashObject NewBill()
        {
            //获取账簿上的本位币
            IHashObject hash = GetSysBaseAccountCurrency();
            IHashObject billview = BillUtils.NewGoodsBill(dbHelper,(int)BillType.LEND_VCHTYPE);
            // The base-currency fields are copied into the fresh lend-type goods bill, so the page
            // starts with the ledger's base currency.
            hash.CopyTo(billview);
            return billview;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject view = BillUtils.LoadLendBowrrowBillIndex(dbHelper, billnumberId,showSourceBill);
            // An unknown id returns null before any attachment, detail or currency lookup runs.
            if (view == null) return null;
            view["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(),(int)BillType.LEND_VCHTYPE);
            BillUtils.LoadLendBorrowBill(dbHelper, view, "LendBill");
            //获取账簿上的本位币
            IHashObject hash = GetSysBaseAccountCurrency();
            hash.CopyTo(view);
            return view;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchLendBorrow av = new PassVchLendBorrow();
            return av.Pass(bill);
        }

    }
}
