/*
 * Serves the bill screen for bill type 184. Initialize fills the page Context with visibility,
 * read-only and permission flags taken from the operator's bill authority and from Limit. Loading,
 * creating and saving a bill go through PriceResponseBillHelper. Its NewBill adds base account
 * currency data to a new goods bill. Its SaveBill hands the bill to PassVchPriceResponseBill. Its
 * LoadBill assembles the index, quote-price details, unit conversion and custom data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class PriceResponseBillService : GoodsBillService 
    {
        public override void Initialize()
        {
            // This call must come first, because later lines read "UserConfig", "taxgridtype",
            // "discountgridtype" and "GridReadOnly" from Context. If taxgridtype or
            // discountgridtype is missing or not a bool, the casts below throw.
            base.Initialize();
            Context["IFSaleOrderSalePrice"] = BillControlUtils.GetGridConfigBool((HashObject)Context["UserConfig"], "IFSaleOrderSalePrice", "1", false);

            // Authority is checked for the current operator on bill type 184. The same number is
            // passed to NewGoodsBill and BillIsIncludeFile.
            var BillAuthority = new Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(184));

            Context["qtyVisible"] = BillAuthority.CanShow("qty");
            Context["priceVisible"] = BillAuthority.CanShow("price");
            Context["totalVisible"] = BillAuthority.CanShow("total");
            // A tax or discount column is shown only when its grid type flag is set and the
            // authority allows it. The read-only flags below are not gated by grid type.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && BillAuthority.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && BillAuthority.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && BillAuthority.CanShow("taxtotal");
            Context["discountVisible"] = (bool)Context["discountgridtype"] && BillAuthority.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && BillAuthority.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && BillAuthority.CanShow("discounttotal");
            Context["reachqtyVisible"] = BillAuthority.CanShow("reachqty");
            Context["baseVisible"] = BillAuthority.CanShow("base");
            
            Context["qtyReadonly"] = BillAuthority.CanReadonly("qty");
            Context["priceReadOnly"] = BillAuthority.CanReadonly("price");
            Context["totalReadOnly"] = BillAuthority.CanReadonly("total");
            Context["taxReadOnly"] = BillAuthority.CanReadonly("tax");
            Context["taxpriceReadOnly"] = BillAuthority.CanReadonly("taxprice");
            Context["taxtotalReadOnly"] = BillAuthority.CanReadonly("taxtotal");
            Context["discountReadOnly"] = BillAuthority.CanReadonly("discount");
            Context["discountpriceReadOnly"] = BillAuthority.CanReadonly("discountprice");
            Context["discounttotalReadOnly"] = BillAuthority.CanReadonly("discounttotal");

            // Admins always get the upload option, and other users depend on the limit.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            Context["hisSaleOrder"]=Limit.LIMIT_QP_HISSALEORDER;
            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;

            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            Context["hisSaleInfo"] = Limit.LIMIT_QP_HISSALECIRCS;
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // Price adjustment needs both the limit and a writable grid. For example, a
            // GridReadOnly of "1" turns it off, and a null value makes ToString throw.
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0";            
        }

        /// <summary>
        /// Returns the price-response helper, so its NewBill, SaveBill and LoadBill overrides
        /// replace the generic goods-bill ones.
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper) 
        {
            return new PriceResponseBillHelper(dbHelper);
        }

        [WebMethod]
        public IHashObject LoadOrderBill(int orderBillnumberId)
        {
            // The using block disposes the DbHelper after LoadBill returns. The result is null
            // when no bill index exists for the id.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                PriceResponseBillHelper bh = new PriceResponseBillHelper(dbHelper);
                return bh.LoadBill(orderBillnumberId);
            }
        }
    }

    public class PriceResponseBillHelper : GoodsBillHelper
    {
        public PriceResponseBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject ra = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return ra;
        }

        public override IHashObject NewBill()
        {
            IHashObject UNITDATA = GetSysBaseAccountCurrency();
            IHashObject bi = BillUtils.NewGoodsBill(dbHelper, 184);
            // Copies the base account currency data into the freshly created bill.
            UNITDATA.CopyTo(bi);
            return bi;

        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // The save is delegated entirely to PassVchPriceResponseBill, and this helper's
            // dbHelper is not passed to it.
            PassVchPriceResponseBill pvh = new PassVchPriceResponseBill();
            return pvh.Pass(bill);
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bi = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // When the id has no bill index, the method stops here and returns null.
            if (bi == null) return null;

            bi["isUsing"] = BillUtils.BillIsUsing(billnumberId.ToString());
            BillUtils.LoadPriceQueryResponseBillDetails(dbHelper, bi, "QuotePriceBill", "7");
            bi["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 184);
            // Details may be absent, so assistant-unit conversion runs only when the loader added
            // a "details" list.
            if (bi.ContainsKey("details"))
            {
                HashObjectList dl = (HashObjectList)bi["details"];
                for (int i = 0; i < dl.Count; i++)
                    BillUtils.ChangeAssistantUnit(dl[i]);
            }
            // Custom data for the header and then for the details is added last, after the unit
            // conversion.
            BillUtils.GetCustomData(dbHelper, bi);
            BillUtils.GetCustomDataDetails(dbHelper, bi);
            return bi;
        }
    }


}
