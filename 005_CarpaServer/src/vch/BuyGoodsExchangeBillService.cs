/*
 * Serves the purchase goods exchange bill page, bill type 161, which has an incoming and an
 * outgoing goods grid. Initialize reads rights for "161In" and "161Out" separately and, for tax
 * and discount columns, also requires the grid type flags the base service placed in Context. The
 * helper creates or loads the bill, mapping the two warehouses onto in and out fields, and saves
 * through PassVchBuyGoodExchange. LoadOldBuyBill loads an earlier purchase bill's lines by
 * warehouse and ids.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System;
using System.Collections.Generic;
using CarpaServer.Repair;
using CarpaServer.Service;
using System.Windows.Forms;
using CarpaServer.Account;
using CarpaServer.AC;

namespace CarpaServer.Vch
{

    [NeedLogin]
    public class BuyGoodsExchangeBillService : GoodsBillService
    {
        override public void Initialize()
        {
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_BUY_GOODSEXCHANGE_VIEW;
            Context["VaildataSave"] = Limit.LIMIT_BUY_GOODSEXCHANGE_PASS;
            // A GridReadOnly value of "1" marks the bill as being processed for balance; any other
            // value, "0" included, gives false.
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1";
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : CarpaServer.Limit.LIMIT_BILL_UPLOADFILES;

            #region 货物部分权限打开
            // Rights key "161In" governs the incoming goods grid; each flag below controls one
            // column of it.
            OperatorBillAuthority operatorbillauthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(161) + "In");
            Context["qtyinVisible"] = operatorbillauthority.CanShow("qty");
            Context["priceinVisible"] = operatorbillauthority.CanShow("price");
            Context["totalinVisible"] = operatorbillauthority.CanShow("total");
            // Tax columns appear only when the bill shows a tax grid and the operator may see the
            // column; both values must be true.
            Context["taxinVisible"] = (bool)Context["taxgridtype"] && (operatorbillauthority.CanShow("tax"));
            Context["taxpriceinVisible"] = (bool)Context["taxgridtype"] && (operatorbillauthority.CanShow("taxprice"));
            Context["taxtotalinVisible"] = (bool)Context["taxgridtype"] && (operatorbillauthority.CanShow("taxtotal"));
            Context["discountinVisible"] = (bool)Context["discountgridtype"] && (operatorbillauthority.CanShow("discount"));
            Context["discountpriceinVisible"] = (bool)Context["discountgridtype"] && (operatorbillauthority.CanShow("discountprice"));
            Context["discounttotalinVisible"] = (bool)Context["discountgridtype"] && (operatorbillauthority.CanShow("discounttotal"));
            Context["baseinVisible"] = operatorbillauthority.CanShow("base");

            // The outgoing grid uses its own rights key, "161Out", so in and out columns can
            // differ for the same user.
            OperatorBillAuthority operatorbillauthorityOut = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(161) + "Out");
            Context["qtyoutVisible"] = operatorbillauthorityOut.CanShow("qty");
            Context["priceoutVisible"] = operatorbillauthorityOut.CanShow("price");
            Context["totaloutVisible"] = operatorbillauthorityOut.CanShow("total");
            Context["taxoutVisible"] = (bool)Context["taxgridtype"] && (operatorbillauthorityOut.CanShow("tax"));
            Context["taxpriceoutVisible"] = (bool)Context["taxgridtype"] && (operatorbillauthorityOut.CanShow("taxprice"));
            Context["taxtotaloutVisible"] = (bool)Context["taxgridtype"] && (operatorbillauthorityOut.CanShow("taxtotal"));
            Context["discountoutVisible"] = (bool)Context["discountgridtype"] && (operatorbillauthorityOut.CanShow("discount"));
            Context["discountpriceoutVisible"] = (bool)Context["discountgridtype"] && (operatorbillauthorityOut.CanShow("discountprice"));
            Context["discounttotaloutVisible"] = (bool)Context["discountgridtype"] && (operatorbillauthorityOut.CanShow("discounttotal"));
            Context["baseoutVisible"] = operatorbillauthorityOut.CanShow("base");
            Context["afterpreferenceVisible"] = operatorbillauthorityOut.CanShow("afterpreference");

            // Price adjustment needs the permission and an editable grid: with permission and
            // GridReadOnly "0" it is true, with "1" it is false.
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0" ? true : false;//调整价格权限
            #endregion
        }
        /// <summary>
        /// Tells the base GoodsBillService which bill type this page handles.
        /// </summary>
        protected override int GetBillType()
        {
            return 161;
        }


        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount()
        {
            // Reads the system account validation setting for the page.
            return SysData.IfValidateAccount;
        }

        /// <summary>
        /// Loads a former purchase bill ("buybill") for the given warehouse and id list through
        /// BillUtils.LoadOldBill, using a connection disposed before returning.
        /// </summary>
        [WebMethod]
        public IHashObject LoadOldBuyBill(string oldBillnumberid, int billType, string ktypeid, string ids)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.LoadOldBill(dbHelper, oldBillnumberid, billType, ktypeid, "buybill", ids);
            }
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new BuyGoodsExchangeBillHelper(dbHelper);
        }

    }
    public class BuyGoodsExchangeBillHelper : GoodsBillHelper
    {
        public BuyGoodsExchangeBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {

        }

        /// <summary>
        /// 币种信息
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sys = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);        
            return sys;
        }


        public override IHashObject NewBill()
        {
            IHashObject sys = GetSysBaseAccountCurrency();

            IHashObject result = BillUtils.NewGoodsBill(dbHelper, 161);
            sys.CopyTo(result);
            return result;

        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            // The index holds the incoming warehouse in the second warehouse fields; it is copied
            // to the in names the page uses.
            bill["kfullnamein"] = bill["kfullname2"];
            bill["ktypeidin"] = bill["ktypeid2"];

            // The first warehouse fields become the outgoing warehouse.
            bill["kfullnameout"] = bill["kfullname"];
            bill["ktypeidout"] = bill["ktypeid"];

            //该单据是否附加了文件
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 161);
            // Fills the in and out detail lists; the flag loop below casts detailsin and
            // detailsout, so it depends on this load.
            BillUtils.LoadBuySaleExChangeBillDetails(dbHelper, bill, "BuyGoodsExchangeBill", "4");
            // Without the cost-price check permission, the bill and each line in both grids are
            // marked nocostlimit; with one line in and two out, three rows are marked.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)bill["detailsin"];
                for (int i = 0; i < details.Count; i++)
                {
                    details[i]["nocostlimit"] = true;
                }
                HashObjectList detailss = (HashObjectList)bill["detailsout"];
                for (int i = 0; i < detailss.Count; i++)
                {
                    detailss[i]["nocostlimit"] = true;
                }
            }               
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchBuyGoodExchange vch = new PassVchBuyGoodExchange();
            // Posts the exchange bill and returns the list produced by the posting.
            return vch.Pass(bill);
        }




    }
}
