/*
 * Serves a sales invoice bill through the GoodsBillService framework, whose helper supplies new,
 * load and save behaviour. WxSaleInvoiceBillHelper makes new bills with BillUtils type 207, loads
 * the header and details separately, and saves by handing the bill to PassVchWxInvoiceBill.
 * LoadWxBill opens its own DbHelper and passes the billnumberIds string to
 * QPBillUtils.InvoiceLoadWxBill.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.QP;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class WxSaleInvoiceBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new WxSaleInvoiceBillHelper(dbHelper);
        }

        [WebMethod]
        public IHashObject LoadWxBill(string billnumberIds)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                WxSaleInvoiceBillHelper helper = new WxSaleInvoiceBillHelper(dbHelper);
                return helper.LoadWxBill(billnumberIds);
            }
        }
    }

    public class WxSaleInvoiceBillHelper : GoodsBillHelper
    {
        public WxSaleInvoiceBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {

        }

        public override IHashObject NewBill()
        {
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 207);
            // A new bill starts with fapiaotype 1 and tax 17, with totalmoney and othertotal
            // cleared to null.
            bill["fapiaotype"] = 1;
            bill["tax"] = 17;
            bill["totalmoney"] = null;
            bill["othertotal"] = null;
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadFaPiaoBillIndex(dbHelper, billnumberId);
            // When the header is not found, null is returned without loading details.
            if (bill == null)
                return null;

            QPBillUtils.LoadWxFaPiaoDetails(dbHelper, bill);
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving goes through a new PassVchWxInvoiceBill rather than through this helper's
            // dbHelper.
            PassVchWxInvoiceBill pass = new PassVchWxInvoiceBill();
            return pass.Pass(bill);
        }

        public IHashObject LoadWxBill(string billnumberIds)
        {
            return QPBillUtils.InvoiceLoadWxBill(dbHelper, billnumberIds);
        }
    }
}
