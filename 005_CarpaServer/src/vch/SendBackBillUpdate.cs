/*
 * Serves the sales return bill page, which has both an incoming and an outgoing goods grid.
 * Initialize runs the base setup first. It then turns the user's limits and two authority objects,
 * one for the "In" side and one for the "Out" side, into visibility and read-only flags in the
 * page context. Some of these flags also depend on tax and discount grid settings already in the
 * context. CreateBillHelper links the service to SaleGoodsExchangeBillHelper, which builds new
 * bills, loads stored ones with their warehouse fields split into in and out, and passes saving to
 * the pass routine.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 销货退货单
    /// </summary>
    [NeedLogin]
    public class SaleGoodsExchangeBillService : GoodsBillService
    {
       
        public override void Initialize()
        {
           
            // Must run first, because later lines read GridReadOnly, taxgridtype and
            // discountgridtype from the context, so these must be there by then.
            base.Initialize();
            //按钮权限
            Context["LoadAuditBill"] = Limit.LIMIT_SALE_GOODSEXCHANGE_VIEW;
            Context["VaildataSave"] = Limit.LIMIT_SALE_GOODSEXCHANGE_PASS;

            // True only when the text of GridReadOnly is "1"; a null value would throw here.
            Context["BalanceProcess"] = ((object)Context["GridReadOnly"]).ToString()=="1";

            Context["IfSaleBackSerialIn"] = Limit.LIMIT_SALE_BACK_SERIALIN; /*允许销售退货单可以序列号入库*/

            // Admins always see the upload button; other users need the upload limit.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;//单据上传文件按钮

          

            // Rights for the incoming side are keyed by the bill type number with "In" appended;
            // the outgoing set below uses "Out".
            OperatorBillAuthority m_Authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)BillType.SALEGOODS_EXCHANGE_VCHTYPE) + "In");

            Context["qtyinVisible"] = m_Authority.CanShow("qty");
            Context["priceinVisible"] = m_Authority.CanShow("price");
            Context["totalinVisible"] = m_Authority.CanShow("total");

            // Tax columns show only when the tax grid is on and the user may see them; the cast
            // throws if taxgridtype is not a bool.
            Context["taxinVisible"] = (bool)Context["taxgridtype"] && m_Authority.CanShow("tax");
            Context["taxpriceinVisible"] = (bool)Context["taxgridtype"] && m_Authority.CanShow("taxprice");
            Context["taxtotalinVisible"] = (bool)Context["taxgridtype"] && m_Authority.CanShow("taxtotal");

            // Discount columns follow the same rule, using the discount grid setting.
            Context["discountinVisible"] = (bool)Context["discountgridtype"] && m_Authority.CanShow("discount");
            Context["discountpriceinVisible"] = (bool)Context["discountgridtype"] && m_Authority.CanShow("discountprice");
            Context["discounttotalinVisible"] = (bool)Context["discountgridtype"] && m_Authority.CanShow("discounttotal");

            Context["baseinVisible"] = m_Authority.CanShow("base");

            // Read-only flags ignore the grid settings and come straight from the authority.
            Context["qtyInReadonly"] = m_Authority.CanReadonly("qty");
            Context["priceInReadOnly"] = m_Authority.CanReadonly("price");
            Context["totalInReadOnly"] = m_Authority.CanReadonly("total");

            Context["taxInReadOnly"] = m_Authority.CanReadonly("tax");
            Context["taxpriceInReadOnly"] = m_Authority.CanReadonly("taxprice");
            Context["taxtotalInReadOnly"] = m_Authority.CanReadonly("taxtotal");

            Context["discountInReadOnly"] = m_Authority.CanReadonly("discount");
            Context["discountpriceInReadOnly"] = m_Authority.CanReadonly("discountprice");
            Context["discounttotalInReadOnly"] = m_Authority.CanReadonly("discounttotal");


            OperatorBillAuthority _m_Authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)BillType.SALEGOODS_EXCHANGE_VCHTYPE) + "Out");


            Context["qtyoutVisible"] = _m_Authority.CanShow("qty");
            Context["priceoutVisible"] = _m_Authority.CanShow("price");
            Context["totaloutVisible"] = _m_Authority.CanShow("total");

            Context["taxoutVisible"] = (bool)Context["taxgridtype"] && _m_Authority.CanShow("tax");
            Context["taxpriceoutVisible"] = (bool)Context["taxgridtype"] && _m_Authority.CanShow("taxprice");
            Context["taxtotaloutVisible"] = (bool)Context["taxgridtype"] && _m_Authority.CanShow("taxtotal");

            Context["discountoutVisible"] = (bool)Context["discountgridtype"] && _m_Authority.CanShow("discount");
            Context["discountpriceoutVisible"] = (bool)Context["discountgridtype"] && _m_Authority.CanShow("discountprice");
            Context["discounttotaloutVisible"] = (bool)Context["discountgridtype"] && _m_Authority.CanShow("discounttotal");


            Context["baseoutVisible"] = _m_Authority.CanShow("base");
            // This column is set only from the outgoing-side rights.
            Context["afterpreferenceVisible"] = _m_Authority.CanShow("afterpreference");

            Context["qtyOutReadonly"] = _m_Authority.CanReadonly("qty");
            Context["priceOutReadOnly"] = _m_Authority.CanReadonly("price");
            Context["totalOutReadOnly"] = _m_Authority.CanReadonly("total");

            Context["taxOutReadOnly"] = _m_Authority.CanReadonly("tax");
            Context["taxpriceOutReadOnly"] = _m_Authority.CanReadonly("taxprice");
            Context["taxtotalOutReadOnly"] = _m_Authority.CanReadonly("taxtotal");

            Context["discountOutReadOnly"] = _m_Authority.CanReadonly("discount");
            Context["discountpriceOutReadOnly"] = _m_Authority.CanReadonly("discountprice");
            Context["discounttotalOutReadOnly"] = _m_Authority.CanReadonly("discounttotal");


            // A combined flag is read-only if either side is: In false and Out true gives true.
            Context["discountReadOnly"] = Convert.ToBoolean(Context["discountOutReadOnly"]) || Convert.ToBoolean(Context["discountInReadOnly"]);
            Context["taxReadOnly"] = Convert.ToBoolean(Context["taxOutReadOnly"]) || Convert.ToBoolean(Context["taxInReadOnly"]);

            // The money input button needs grid type 2 and an editable outgoing discount total.
            Context["btnInputMoneyVisible"] = UserConfig.Gridtype == 2 && !Convert.ToBoolean(Context["discounttotalOutReadOnly"]);

            // Price adjustment needs the limit and a GridReadOnly of "0", the opposite of the
            // value that sets BalanceProcess.
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && (((object)Context["GridReadOnly"]).ToString()=="0")  ? true : false;
            
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new SaleGoodsExchangeBillHelper(dbHelper);
        }

        #region web service
        [WebMethod]
        public IHashObject LoadOldBuyBill(string oldBillnumberid, int billType, string ktypeid, string ids)
        {
            // Loads an earlier bill through the shared loader with the "salebill" kind and the
            // given IDs; the connection is disposed after the result is built.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                return BillUtils.LoadOldBill(dbHelper, oldBillnumberid, billType, ktypeid, "salebill", ids);

        }

        protected override int GetBillType()
        {
            return (int)BillType.SALEGOODS_EXCHANGE_VCHTYPE;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
       
        #endregion
    }
    /// <summary>
    /// 销售退货单
    /// </summary>
    public class SaleGoodsExchangeBillHelper : GoodsBillHelper
    {
        public SaleGoodsExchangeBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject resultBill = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return resultBill;
        }
        public override IHashObject NewBill()
        {
            // The base account currency values are copied into the blank bill before it is
            // returned.
            IHashObject baseA = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)BillType.SALEGOODS_EXCHANGE_VCHTYPE);
            baseA.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing bill index ends the load with null before any detail work.
            if (bill == null) return null;

            // The in side reuses kfullname and ktypeid and the out side the second warehouse
            // fields, so the form gets a separately named pair for each side.
            bill["kfullnamein"] = bill["kfullname"];
            bill["ktypeidin"] = bill["ktypeid"];

            bill["kfullnameout"] =  bill["kfullname2"];
            bill["ktypeidout"] = bill["ktypeid2"];
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)BillType.SALEGOODS_EXCHANGE_VCHTYPE);
            // Details load last, into the same bill object, using the "SaleGoodsExchangeBill" name
            // and "4".
            BillUtils.LoadBuySaleExChangeBillDetails(dbHelper, bill, "SaleGoodsExchangeBill", "4");

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving goes entirely through the pass routine, and its list result is returned
            // unchanged.
            PassVchSaleGoodExchange pass = new PassVchSaleGoodExchange();
            return pass.Pass(bill);
        }
    }
}
