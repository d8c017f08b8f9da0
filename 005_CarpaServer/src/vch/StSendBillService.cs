/*
 * Backs the bill page for bill type 144. Initialize turns limits and the operator's column rights
 * into Context flags, and StSendBillHelper creates, loads and saves bills, sending saves to
 * PassVchCommission. LoadOrderBill turns the orders picked on the page into order bills for the
 * new bill, reading all of them through one helper. When LIMIT_CHECKCOSTPRICE is off, loaded bills
 * and their detail lines are marked nocostlimit.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using ICSharpCode.SharpZipLib.Zip;
using CarpaServer.AC;
using CarpaServer.Service;
using CarpaServer.Report;

namespace CarpaServer.Vch
{
	[NeedLogin]
    public class StSendBillService : GoodsBillService
    {
		public override void Initialize()
		{
			base.Initialize();
			Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_COMMISSION_BUY_SEND_VCHPASS;
            OperatorBillAuthority oba = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(144));
            Context["qtyVisible"] = oba.CanShow("qty");
            Context["priceVisible"] = oba.CanShow("price");
            Context["totalVisible"] = oba.CanShow("total");
            // A tax column shows only if taxgridtype is true and the operator may see it; the
            // discount columns use discountgridtype the same way, and both keys must already hold
            // booleans in Context.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("taxtotal");
            Context["discountVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discounttotal");
            Context["baseVisible"] = oba.CanShow("base");
            Context["hisSaleOrder"] = Limit.LIMIT_QP_HISSALEORDER;
            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;
            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            // && binds before ?:, so price adjustment needs both the limit and GridReadOnly equal
            // to "0".
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0" ?
                true : false;
            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING;
            // Admins always see the upload control; other users depend on LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper) {
            return new StSendBillHelper(dbHelper);
        }

        protected override int GetBillType() {
            return 144;
        }

        [WebMethod]
        public IList LoadOrderBill(IList data) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // One helper and one DbHelper serve every order in the list, and the results keep
                // the input order, null entries included.
                StSendBillHelper billHelper = new StSendBillHelper(dbHelper);
                IList result = new ArrayList();
                // Each order that the order picker returns (LoadOrderBillAction.ReturnData): its billnumberid and the chosen lines' orderids.
                foreach (IHashObject order in data)
                    // Null when the order header is missing.
                    result.Add(billHelper.LoadOrderBill(order.GetValue<int>("billnumberid"), order.GetValue<string>("orderids")));
                return result;
            }
        }

        /// <summary>
        /// 代销发货单转采购订单时重新获取挂单单号
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject BuyLoadOrderReGetBillCode(HashObject bill) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                return BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
            }
        }

        /// <summary>
        /// 连接sdk.dll基础验证
        /// </summary>
        [WebMethod]
        public void getLoadedData() {
            CarpaServer.Base.BaseCheck.bCheck();
        }
    }

    public class StSendBillHelper : GoodsBillHelper
    {
        public StSendBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject obj = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return obj;
        }

		public override IHashObject NewBill()
		{
            IHashObject sysbase=GetSysBaseAccountCurrency();
            // Base-currency fields are copied onto the new type-144 bill after it is created.
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper,144);
            sysbase.CopyTo(bill);
            return bill;
		}

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing bill index returns null before the attachment flag and details are loaded.
            if (bill == null) return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 144);
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "CommissionBill", "3");
            // Without the cost-price check limit, nocostlimit is set on the bill and on each
            // detail line; the cast expects details to be a HashObjectList.
            if (!Limit.LIMIT_CHECKCOSTPRICE) {
                bill["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)bill["details"];
                for (int i = 0; i < details.Count; i++) {
                    details[i]["nocostlimit"] = true;
                }
            }
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchCommission passVch = new PassVchCommission();
            return passVch.Pass(bill);
        }

        /// <summary>
        /// 生成代销发货单时，需要查询销售订单带过来
        /// </summary>
        /// <param name="orderBillnumberId"></param>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public IHashObject LoadOrderBill(int orderBillnumberId, string orderIds) {
            IHashObject orderBill = BillUtils.LoadOrderIndex(dbHelper, orderBillnumberId);
            // A missing order header returns null before any details are read.
            if (orderBill == null) return null;
            // The chosen line ids from orderIds are passed along when the order's details are
            // loaded.
            BillUtils.LoadOrderBillDetails(dbHelper, orderBill, orderIds);
            if (!Limit.LIMIT_CHECKCOSTPRICE) {
                orderBill["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)orderBill["details"];
                for (int i = 0; i < details.Count; i++) {
                    details[i]["nocostlimit"] = true;
                }
            }
            // Each detail line then goes through BillUtils.ChangeAssistantUnit; this step is
            // skipped when the bill has no details entry.
            if (orderBill.ContainsKey("details")) {
                HashObjectList details = (HashObjectList)orderBill["details"];
                for (int i = 0; i < details.Count; i++) BillUtils.ChangeAssistantUnit(details[i]);
            }
            return orderBill;
        }
    }
}
