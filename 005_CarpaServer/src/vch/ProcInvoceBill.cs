/*
 * Backs an invoice bill page. The service hides the three discount columns and sets their
 * read-only flags from operator authority for bill type 162. The helper creates, loads and saves
 * the invoices: new bills use type 163 with fapiaotype 1 and tax 17, loading reads the FaPiao
 * index and details, and saving goes through PassOchFaPiao.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BuyInvoiceBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            OperatorBillAuthority obj = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(162));

            // The discount columns are always hidden, but their read-only flags still follow the
            // operator's authority.
            Context["discountVisible"] = false;
            Context["discountpriceVisible"] = false;
            Context["discounttotalVisible"] = false;
            Context["discountReadOnly"] = obj.CanReadonly("discount");
            Context["discountpriceReadOnly"] = obj.CanReadonly("discountprice");
            Context["discounttotalReadOnly"] = obj.CanReadonly("discounttotal");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {

            return new BuyInvoiceBillHelper(dbHelper);
        }

    }
    public class BuyInvoiceBillHelper : GoodsBillHelper
    {

        public BuyInvoiceBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        { }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject rowSysData = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return rowSysData;
        }

        #region IGoodsBillHelper 成员

        public override IHashObject NewBill()
        {
            IHashObject rowSysData = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 163);
            // These defaults are set before the base currency data is copied onto the bill.
            bill["fapiaotype"] = 1;
            bill["tax"] = 17;
            rowSysData.CopyTo(bill);

            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {

            IHashObject bill = BillUtils.LoadFaPiaoBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            BillUtils.LoadFaPiaoDetails(dbHelper, bill, "FaPiaoBill");
            // isCSG is true when the count is zero or less, meaning no row of this bill has a
            // MainBillNumberID other than -1. A count of 2 gives false.
            bill["isCSG"] = isCSG(billnumberId) <= 0;
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {

            PassOchFaPiao pstock = new PassOchFaPiao();
            return pstock.Pass(bill);

        }

        #endregion

        #region 查询发票是不是从出入库单导入的

        public int isCSG(int billnumberid)
        {
            // Counts the FaPiaoBill rows of this bill whose MainBillNumberID is not -1;
            // ExecuteIntSQL returns the count as an int.
            string sql = "select count(*) from FaPiaoBill where billnumberid = " + billnumberid + " and MainBillNumberID != -1";
            return dbHelper.ExecuteIntSQL(sql);
        }
        #endregion
    }
}
