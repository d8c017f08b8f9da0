/*
 * Goods bill helper for stock check bills. It creates new bills as type 306 and loads the bill
 * index with its stockcheck details. Saving is handed to PassOchStockCheck, and that call's result
 * is returned.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using CarpaServer.Common;
using Galbenia.Web.Common;


namespace CarpaServer.Vch
{
    public class DoStockCheckBillHelper : GoodsBillHelper
    {

        public DoStockCheckBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        { }

        #region IGoodsBillHelper 成员

        public override IHashObject NewBill()
        {
            // 306 is the bill type that new bills are created with.
            return BillUtils.NewGoodsBill(dbHelper, 306);
        }

        public override IHashObject LoadBill(int billnumberId)
        {

            // Returns null without loading details when no index row matches.
            IHashObject bill = BillUtils.LoadStockCheckBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            BillUtils.LoadStockCheckDetails(dbHelper, bill, "stockcheck");
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {

            PassOchStockCheck pstock = new PassOchStockCheck();
            // The list returned by Pass is passed straight back to the caller of SaveBill.
            return pstock.Pass(bill);

        }

        #endregion
    }
}
