/*
 * Serves the inner stock transfer-in bill page and supplies its bill helper. Initialization
 * exposes upload and import rights, plus visibility for the qty, price, total and base fields,
 * taken from the current user's authority for this bill type. Web methods fill cargo-space data
 * for detail rows and fill print info. The overridden CreateBillHelper binds
 * InnerInStockTranHelper to BillType.STYPE_ALLOTIN_VCHTYPE; that helper builds new bills seeded
 * with base-currency data, loads saved bills under explicit in/out warehouse keys, and hands
 * saving to PassVchSTypeMove.
 */
using System;
using CarpaServer.Vch;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Common;
using CarpaServer.Service;
using System.Collections.Generic;

namespace CarpaServer.Stock
{
	public class InnerInStockTranService : GoodsBillService
	{
		public override void Initialize()
		{
			base.Initialize();

            // Admins always see the upload option; other users get the bill-upload-files limit.
            Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;

            // Authority is looked up by user and by the bill type as a string, so it follows
            // GetBillType.
            OperatorBillAuthority op = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(GetBillType()));
            Context["qtyVisible"] = op.CanShow("qty");
            Context["priceVisible"] = op.CanShow("price");
            Context["totalVisible"] = op.CanShow("total");
            Context["baseVisible"] = op.CanShow("base");
            Context["PriceTypeBind"] = BillUtils.GetBuyPriceTypeList();
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            Context["LoadAuditBill"] = Limit.STYPE_ALLOTIN_VCHTYPE_LOAD;
            Context["VaildataSave"] = Limit.STYPE_ALLOTIN_VCHTYPE_VCHPASS;
		}

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetStockPrintInfo(IHashObject stockInfo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Fills the passed object in place and returns that same instance.
                BillUtils.GetStockPrintInfo(dbHelper, stockInfo);

                return stockInfo;
            }
        }

        [WebMethod]
        public IHashObjectList StockOutChangeQueryCargoSpace(HashObjectList detail, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject cargoInfo = new HashObject();
                // With no warehouse id, every row gets cargo id 0 and an empty name, and no query
                // runs.
                if (string.IsNullOrEmpty(ktypeid))
                {
                    cargoInfo["cargoid"] = 0;
                    cargoInfo["fullname"] = "";
                }
                else
                {
                    cargoInfo = BillUtils.QueryCagoInfo(dbHelper, ktypeid);
                }

                // Every non-null detail row gets the same out-side cargo space, with defaults 0
                // and "" for missing fields; the list passed in is modified and returned, not
                // copied.
                foreach (IHashObject ret_item in detail)
                {
                    if (ret_item != null)
                    {
                        ret_item["outcargoid"] = cargoInfo.GetValue<int>("cargoid", 0);
                        ret_item["cargofullnameout"] = cargoInfo.GetValue<string>("fullname", "");
                    }
                }
            }

            return detail;
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetRowInCargoSpace(string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.QueryCagoInfo(dbHelper, ktypeid);
            }
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new InnerInStockTranHelper(dbHelper, GetCurrBillType());
        }

        /// <summary>
        /// Fixes the bill type for both the helper and GetBillType.
        /// </summary>
        protected BillType GetCurrBillType()
        {
            return BillType.STYPE_ALLOTIN_VCHTYPE;
        }

        protected override int GetBillType()
        {
            return (int)GetCurrBillType();
        }
	}



    /// <summary>
    /// InnerInStockTranHelper helper 对象。
    /// </summary>
    public class InnerInStockTranHelper : GoodsBillHelper
    {
        /// <summary>
        /// Bill type given by the service; used when creating new bills.
        /// </summary>
        private BillType _billtype;
        public InnerInStockTranHelper(DbHelper dbHelper, BillType billtype) : base(dbHelper)
        {
            _billtype = billtype;
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject currency_info = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);

            return currency_info;
        }

        public override IHashObject NewBill()
        {
            // Base-currency fields of the account set are copied onto the freshly created goods
            // bill, and that bill is returned.
            IHashObject newBill = GetSysBaseAccountCurrency();

            IHashObject newBill1 = BillUtils.NewGoodsBill(dbHelper, (int)_billtype);
            newBill.CopyTo(newBill1);
            
            return newBill1;
        }

        public override IHashObject LoadBill(int billNumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billNumberId);

            // A missing bill index for this id gives null before any detail loading.
            if (bill == null) return null;

            // The index holds the in-warehouse in the columns ending in 2 and the out-warehouse in
            // the plain ones; for example, ktypeid2 becomes ktypeidin and ktypeid becomes
            // ktypeidout.
            bill["kfullnamein"] = bill["kfullname2"];
            bill["ktypeidin"] = bill["ktypeid2"];
            bill["kfullnameout"] = bill["kfullname"];
            bill["ktypeidout"] = bill["ktypeid"];
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billNumberId.ToString(), 188);

            BillUtils.LoadBuySaleBillDetails(this.dbHelper, bill, "STypeMoveBill", "1");
            // Without the cost-price limit, the bill and each detail row are marked nocostlimit;
            // the cast needs details to be a HashObjectList after the load above.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)bill["details"];
                for (int i = 0; i < details.Count; i++)
                {
                    details[i]["nocostlimit"] = true;
                }
            }

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving goes entirely through PassVchSTypeMove, and its result list is returned as
            // is.
            PassVchSTypeMove finsher = new PassVchSTypeMove();
            return finsher.Pass(bill);
        }
    }
}
