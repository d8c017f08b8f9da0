/*
 * Handles BuyBackBill pages as bill type 6 on top of the shared goods bill service. Initialize
 * reads GridReadOnly, taxgridtype and discountgridtype from Context, so base.Initialize must run
 * first. It also sets permission flags and per-field grid visibility from the operator's bill
 * authority. The helper builds new bills by copying the system base account currency into a fresh
 * type-6 goods bill. It loads bills with their details and an attachment flag, marks rows when
 * cost-price permission is missing, and saves through PassVchBuyBack.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch {
    [NeedLogin]
    public class BuyBackBillService : GoodsBillService {

        public override void Initialize() {
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_BUYBACK_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_BUY_BACK_VCHPASS;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // BalanceProcess is true only when GridReadOnly reads "1".
            Context["BalanceProcess"] = (((Context["GridReadOnly"]).ToString() == "1") ? true : false);
            Context["buyPriceAnsys"] = Limit.LIMIT_QP_BUYPRICEANALSIS;
            // Admins always see the upload control; other users need the upload permission.
            Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;

            /////权限////
            OperatorBillAuthority OBA = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(6));
            // The authority is looked up for bill type 6, the same value that GetBillType returns.
            Context["qtyVisible"] = OBA.CanShow("qty");
            Context["priceVisible"] = OBA.CanShow("price");
            Context["totalVisible"] = OBA.CanShow("total");
            // A tax field shows only when the grid type includes tax columns and the operator may
            // see that field. The discount fields below follow the same rule with
            // discountgridtype.
            Context["taxVisible"] = Convert.ToBoolean(Context["taxgridtype"]) && OBA.CanShow("tax");
            Context["taxReadOnly"] = OBA.CanReadonly("tax");
            Context["taxpriceVisible"] = Convert.ToBoolean(Context["taxgridtype"]) && OBA.CanShow("taxprice");
            Context["taxtotalVisible"] = Convert.ToBoolean(Context["taxgridtype"]) && OBA.CanShow("taxtotal");
            Context["discountVisible"] = Convert.ToBoolean(Context["discountgridtype"]) && OBA.CanShow("discount");
            Context["discountReadOnly"] = OBA.CanReadonly("discount");
            Context["discountpriceVisible"] = Convert.ToBoolean(Context["discountgridtype"]) && OBA.CanShow("discountprice");
            Context["discounttotalVisible"] = Convert.ToBoolean(Context["discountgridtype"]) && OBA.CanShow("discounttotal");
            Context["baseVisible"] = OBA.CanShow("base");
            Context["afterpreference"] = OBA.CanShow("afterpreference");


            // Price adjustment is offered only with the permission and an editable grid, meaning
            // GridReadOnly reads "0".
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && ((Context["GridReadOnly"]).ToString() == "0") ? true : false;

        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper) {
            return new BuyBackBillHelper(dbHelper);
        }

        protected override int GetBillType() {
            // 6 must stay in step with the literal 6 used in the authority lookup, NewBill and
            // LoadBill.
            return 6;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
        [WebMethod]
        public IHashObject LoadOldBuyBill(string oldBillnumberid, int billType, string ktypeid, string ids) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // The fixed source name buybill is passed along with the ids filter. The DbHelper
                // is disposed once the result is returned.
                return BillUtils.LoadOldBill(dbHelper, oldBillnumberid, billType, ktypeid, "buybill",ids);
            }
        }
        [WebMethod]
        public IHashObject GetKtypeInfo(string typeid, int billtype, string contrlName) {
            IHashObject hs = new HashObject();
            // The bill code is fetched again for the given bill type and control, and the stock
            // base info for typeid is attached beside it.
            hs["billcode"] = IfReGetBillCode(billtype, contrlName); //单号
            IHashObject baseinfo = new PrintBaseField().GetBaseInfo(PrintBaseField.BaseType.Stock, typeid);
            hs["baseinfo"] = baseinfo;   
            return hs;
        }
    }

    public class BuyBackBillHelper : GoodsBillHelper {
        public BuyBackBillHelper(DbHelper dbHelper) :
            base(dbHelper) {
        }

        private IHashObject GetSysBaseAccountCurrency() {
            IHashObject hobj = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return hobj;
        }

        public override IHashObject NewBill() {
            IHashObject bill = GetSysBaseAccountCurrency();
            IHashObject bill1 = BillUtils.NewGoodsBill(dbHelper, 6);
            // The object returned is the fresh goods bill, with the currency fields copied into
            // it.
            bill.CopyTo(bill1);
            return bill1;
        }

        public override IHashObject LoadBill(int billnumberId) {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing index row gives null instead of an exception.
            if (bill == null)
                return null;

            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 6);//是否包含附件
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "BuyBackBill", "3");

            // Without cost-price permission, the bill and every detail row get nocostlimit = true.
            // details must be a HashObjectList for the cast to succeed.
            if (!Limit.LIMIT_CHECKCOSTPRICE) {
                bill["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)bill["details"];
                for (int i = 0; i < details.Count; i++) {
                    details[i]["nocostlimit"] = true;
                }
            }

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill) {
            PassVchBuyBack pass = new PassVchBuyBack();
            // Saving goes entirely through PassVchBuyBack; this helper's dbHelper takes no part.
            return pass.Pass(bill);
        }
    }
}
