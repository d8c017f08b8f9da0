/*
 * Drives the allot bill page. Initialize copies permission limits and per-field operator authority
 * into the page context, then picks one of three price modes from the ifusepallotcostprice user
 * setting. The web methods fetch cost prices, barcode print info and cargo-space data through
 * BillUtils; each opens its own DbHelper and disposes it when done. AllotBillHelper, returned by
 * CreateBillHelper, creates bills carrying base currency data, loads saved bills with their
 * warehouse fields remapped to out and in keys, and saves through PassVchMove.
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
    public class AllotBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            string configGUID = ConfigGUID;
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_ALLOT_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_ALLOT_VCHPASS;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // Administrators always get true here; every other user gets the value of
            // LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = ((UserInfo.IsAdmin == true) ? true : Limit.LIMIT_BILL_UPLOADFILES);
            Context["canimport"] = Limit.LIMIT_ALLOT_IMPORT;
            OperatorBillAuthority obj = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)BillType.ALLOT_VCHTYPE));
            Context["qtyVisible"] = obj.CanShow("qty");
            Context["priceVisible"] = obj.CanShow("price");
            Context["totalVisible"] = obj.CanShow("total");
            Context["baseVisible"] = obj.CanShow("base");

            // A user config without this key defaults to mode "1". The cast requires
            // Context["UserConfig"] to be a Dictionary<string, object>; any other type makes it
            // throw InvalidCastException.
            string ifusepallotcostprice = ((Dictionary<string, object>)Context["UserConfig"]).ContainsKey("ifusepallotcostprice") ? UserConfig.IfUsePAllotCostPrice : "1";
            // Mode "1" takes effect only when LIMIT_CHECKCOSTPRICE is also granted. Price and
            // total then become read-only, use the cost labels and hide the price type selector,
            // and the calculate-price control is shown unless SysData.Costing is 3. Mode "1"
            // without that limit falls through to the last branch.
            if (ifusepallotcostprice == "1" && Limit.LIMIT_CHECKCOSTPRICE)
            {//成本单价
                Context["UseCostPrice"] = true;
                Context["priceReadOnly"] = true;
                Context["totalReadOnly"] = true;
                Context["price"] = "成本单价";
                Context["total"] = "成本金额";
                Context["pricetypeVisible"] = false;
                Context["CaclPriceVisible"] = true;
                if (SysData.Costing == 3)
                {
                    Context["CaclPriceVisible"] = false;
                }
                Context["ifuseprice"] = true;
            }
            else if (ifusepallotcostprice == "2")
            {
                Context["UseCostPrice"] = false;
                Context["priceReadOnly"] = false;
                Context["totalReadOnly"] = false;
                Context["price"] = "单价";
                Context["total"] = "金额";
                Context["pricetypeVisible"] = true;
                Context["CaclPriceVisible"] = false;
                Context["ifuseprice"] = true;
            }
            else
            {
                // This branch covers any other value and also mode "1" without the cost-price
                // limit. It hides price and total, overriding the authority flags set above, and
                // sets ifuseprice to false.
                Context["UseCostPrice"] = false;
                Context["priceReadOnly"] = true;
                Context["totalReadOnly"] = true;
                Context["price"] = "单价";
                Context["total"] = "金额";
                Context["priceVisible"] = false;
                Context["totalVisible"] = false;
                Context["pricetypeVisible"] = false;
                Context["CaclPriceVisible"] = false;
                Context["ifuseprice"] = false;
            }
            // The page receives the setting's value, or "1" when the key was missing, not which
            // branch was taken.
            Context["ifusepallotcostprice"] = ifusepallotcostprice;
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new AllotBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return (int)BillType.ALLOT_VCHTYPE;
        }

        #region 获取单价
        [WebMethod()]
        [NeedSyncProxy]
        public IHashObjectList GetCostPrice(string ktypeid, HashObjectList details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The DbHelper is disposed when the using block exits, after BillUtils has
                // produced the result.
                return BillUtils.GetCostPrice(dbHelper, ktypeid, details);
            }
        }
        #endregion

        #region 获取打印条码信息
        [WebMethod()]
        [NeedSyncProxy]
        public IHashObject GetStockPrintInfo(IHashObject stockInfo)
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The call's return value is not used; the method returns the same stockInfo
                // object it received, after BillUtils has worked on it.
                BillUtils.GetStockPrintInfo(dbHelper, stockInfo);
                return stockInfo;
            }
        }

        #endregion

        [WebMethod()]
        public void getLoadedData()
        {
            CarpaServer.Account.billCheck.bCheck();
        }
        [WebMethod()]
        public IHashObjectList StockInChangeQueryCargoSpace(HashObjectList detail, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject cargo = new HashObject();
                // Without a warehouse id, every row gets cargo id 0 and an empty name, replacing
                // whatever in-cargo values the rows held.
                if (String.IsNullOrEmpty(ktypeid))
                {
                    cargo["cargoid"] = 0;
                    cargo["fullname"] = "";
                }
                else
                {
                    cargo = BillUtils.QueryCagoInfo(dbHelper, ktypeid);
                }

                // Null rows are skipped. The remaining rows are changed in place, and the same
                // list object is returned.
                foreach (IHashObject obj in detail)
                {
                    if (obj != null)
                    {
                        // The lookup falls back to 0 and an empty string when the cargo record
                        // lacks either key.
                        obj["incargoid"] = cargo.GetValue<int>("cargoid", 0);
                        obj["cargofullnamein"] = cargo.GetValue<string>("fullname", "");
                    }
                }
            }
            return detail;
        }
        [WebMethod()]
        [NeedSyncProxy]
        public IHashObject GetRowInCargoSpace(string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Unlike StockInChangeQueryCargoSpace, this method does not special-case an empty
                // ktypeid; it passes the id straight to the lookup.
                return BillUtils.QueryCagoInfo(dbHelper, ktypeid);
            }
        }
    }

    public class AllotBillHelper : GoodsBillHelper
    {

        public AllotBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        { }

        #region IGoodsBillHelper 成员

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject rowSysData = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return rowSysData;
        }

        public override IHashObject NewBill()
        {
            // The system base currency data is read first and then copied onto the new bill that
            // BillUtils creates.
            IHashObject rowSysData = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)BillType.ALLOT_VCHTYPE);
            rowSysData.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {

            // Returns null when no bill index exists for the id, and loads no details in that
            // case.
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;

            // The 2-suffixed warehouse pair becomes the in side and the plain pair becomes the out
            // side, each copied under ...in and ...out keys. The original keys stay on the bill.
            bill["kfullnamein"] = bill["kfullname2"];
            bill["ktypeidin"] = bill["ktypeid2"];
            bill["kfullnameout"] = bill["kfullname"];
            bill["ktypeidout"] = bill["ktypeid"];
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)BillType.ALLOT_VCHTYPE);

            // Details are loaded from MoveBill after the header keys are set.
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "MoveBill", "1");
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {

            // Saving is passed wholly to PassVchMove, and the method returns the list that its
            // Pass call returns.
            PassVchMove pstock = new PassVchMove();
            return pstock.Pass(bill);

        }

        #endregion
    }
}
