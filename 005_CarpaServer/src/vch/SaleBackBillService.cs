/*
 * Backs the bill page for bill type 45. Initialize turns limits and the operator's column rights
 * into Context flags, reads the base account currency, and CreateBillHelper supplies
 * SaleBackBillHelper for new, loaded and saved bills. Other web methods load the original sales or
 * retail bill that a return refers to, return warehouse info together with a bill-code check, and
 * expose the account-validation setting. Saving goes through PassVchSaleBack.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Web.UI;
using CarpaServer.AC;
using CarpaServer.Service;
using CarpaServer.Report;
namespace CarpaServer.Vch
{
	[NeedLogin]
    public class SaleBackBillService : GoodsBillService
    {
		public override void Initialize()
		{
			base.Initialize();

			Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_SALE_BACK_VCHPASS;
            // BalanceProcess is true exactly when GridReadOnly reads as "1".
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            Context["IfSaleBackSerialIn"] = Limit.LIMIT_SALE_BACK_SERIALIN;
            OperatorBillAuthority oba = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(45));
            Context["qtyVisible"] = oba.CanShow("qty");
            Context["priceVisible"] = oba.CanShow("price");
            Context["totalVisible"] = oba.CanShow("total");
            // A tax column shows only if taxgridtype is true and the operator may see that column;
            // the discount columns follow the same rule with discountgridtype. These casts need
            // both keys to already hold booleans in Context.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("taxtotal");
            Context["discountVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discounttotal");
            Context["baseVisible"] = oba.CanShow("base");
            Context["afterpreferenceVisible"] = oba.CanShow("afterpreference");
            // The read-only flags come straight from the operator's column rights, with no
            // grid-type condition.
            Context["qtyReadonly"] = oba.CanReadonly("qty");
            Context["priceReadOnly"] = oba.CanReadonly("price");
            Context["totalReadOnly"] = oba.CanReadonly("total");
            Context["taxReadOnly"] = oba.CanReadonly("tax");
            Context["taxpriceReadOnly"] = oba.CanReadonly("taxprice");
            Context["taxtotalReadOnly"] = oba.CanReadonly("taxtotal");
            Context["discountReadOnly"] = oba.CanReadonly("discount");
            Context["discountpriceReadOnly"] = oba.CanReadonly("discountprice");
            Context["discounttotalReadOnly"] = oba.CanReadonly("discounttotal");
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            Context["vipVisible"] = UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4; //2,4 显示vip商品明细列
            Context["hisSaleInfo"] = Limit.LIMIT_QP_HISSALECIRCS;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // && binds before ?:, so price adjustment is offered only when the limit is granted
            // and GridReadOnly equals "0".
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0" ? true : false;
            // This helper's DbHelper is disposed once the currency has been read.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                SaleBillHelper sh = new SaleBillHelper(dbHelper);
                // The base currency is read through SaleBillHelper because SaleBackBillHelper's
                // own GetSysBaseAccountCurrency is private.
                Context["sysrowcid"] = sh.GetSysBaseAccountCurrency();
            }
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper) {
            return new SaleBackBillHelper(dbHelper);
        }

        /// <summary>
        /// 45 matches the bill type that SaleBackBillHelper uses for new bills and for the
        /// attachment check.
        /// </summary>
        protected override int GetBillType() {
            return 45;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount() {
            return SysData.IfValidateAccount;
        }

        /// <summary>
        /// 退货单关联获取（销售单和零售单）
        /// </summary>
        [WebMethod]
        public IHashObject LoadOldSaleBill(string oldBillnumberid, int queryBillType, int billType, string ktypeid, string ids) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // billType 11 loads the original from the salebill source; any other value uses
                // retailbill.
                if (billType == 11) {
                    return BillUtils.LoadOldBill(dbHelper, oldBillnumberid, queryBillType, ktypeid, "salebill", ids);
                }
                else {
                    return BillUtils.LoadOldBill(dbHelper, oldBillnumberid, queryBillType, ktypeid, "retailbill", ids);
                }
            }
        }

        /// <summary>
        /// 根据仓库编号 获取仓库的信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetKtypeInfo(string typeid, int billtype, string contrlName) {
            IHashObject holder = new HashObject();
            // The result holds the bill-code check from IfReGetBillCode under billcode and the
            // warehouse's base info under baseinfo.
            holder["billcode"] = IfReGetBillCode(billtype, contrlName);
            holder["baseinfo"] = new PrintBaseField().GetBaseInfo(PrintBaseField.BaseType.Stock, typeid);
            return holder;
        }

        /// <summary>
        /// 连接sdk.dll基础验证
        /// </summary>
        [WebMethod]
        public void getLoadedData() {
            CarpaServer.Account.billCheck.bCheck();
        }
    }

    public class SaleBackBillHelper : GoodsBillHelper
    {
        public SaleBackBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        /// <summary>
        /// 取System库本位币信息
        /// </summary>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject obj = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return obj;
        }

		public override IHashObject NewBill()
		{
            // Base-currency fields are copied onto the new type-45 bill after it is created.
            IHashObject sysbase = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 45);
            sysbase.CopyTo(bill);
            return bill;
		}

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing bill index returns null before details, the attachment flag and VIP data
            // are loaded.
            if (bill == null) return null;
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "SaleBackBill", "3");
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 45);
            BillUtils.LoadVipData(dbHelper, bill);
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is passed to PassVchSaleBack, and its result list is returned unchanged.
            PassVchSaleBack passVch = new PassVchSaleBack();
            return passVch.Pass(bill);
        }
    }
}
