/*
 * Wires two bill pages to their helpers: a goods bill built on the literal type number 139, and a
 * money bill built on 10. Each helper's NewBill creates a blank bill and applies the system
 * base-account currency, LoadBill reads the index and details, and SaveBill hands the bill to a
 * pass object. The goods-bill service stashes the page parameters before base initialization.
 * CreateBillHelper reads them once and then clears them, so only the first helper it creates can
 * prefill a new bill from them. The last class is a plain login-only page service.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class GiveBillService : GoodsBillService
    {
        public override void Initialize()
        {
            // Must be set before base.Initialize. CreateBillHelper reads and clears this entry, so
            // the parameters reach only the first helper built after this point.
            this["Salebillparam"] = this.PageParams;
            base.Initialize();
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_GIVE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_GIVE_VCHPASS;

            Context["SaleBillInfoVisbible"] = this.PageParams.ContainsKey("relatebuysalebillid");

            // The number 139 here must match the one passed to NewGoodsBill and BillIsIncludeFile
            // in GiveBillHelper.
            Service.OperatorBillAuthority authority = new Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(139));
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["baseVisible"] = authority.CanShow("base");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            IHashObject saleParam = (IHashObject)this["Salebillparam"];
            this["Salebillparam"] = null;
            // An empty parameter set is turned into null, so NewBill then skips all prefilling.
            return new GiveBillHelper(dbHelper, (saleParam != null && saleParam.Count > 0) ? saleParam : null);
        }
    }

    public class GiveBillHelper : GoodsBillHelper
    {
        private IHashObject mySaleBillParam;
        public GiveBillHelper(DbHelper dbHelper, IHashObject mySaleBillParam)
            : base(dbHelper)
        {
            this.mySaleBillParam = mySaleBillParam;
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject accountCurrency = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return accountCurrency;
        }

        public override IHashObject NewBill()
        {
            IHashObject pubItem = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 139);
            // If the parameters contain "explain", only that field is copied and every other
            // prefill step is skipped.
            if (mySaleBillParam != null)
            {
                if (mySaleBillParam.ContainsKey("explain"))
                {
                    bill["explain"] = mySaleBillParam["explain"];
                }
                else
                {
                    bool userEntupdate = false;
                    // A changed handler (etypeid) or changed s-type counts as a user update, and
                    // that makes the bill code regenerate below.
                    if (bill.GetValue<string>("etypeid", "") != mySaleBillParam.GetValue<string>("etypeid", ""))
                    {
                        userEntupdate = true;
                        bill["etypeid"] = mySaleBillParam.GetValue<string>("etypeid", "");
                        bill["efullname"] = mySaleBillParam.GetValue<string>("efullname", "");
                    }
                    if (bill.GetValue<string>("stypeid", "") != mySaleBillParam.GetValue<string>("stypeid", ""))
                    {
                        userEntupdate = true;
                        bill["stypeid"] = mySaleBillParam.GetValue<string>("stypeid", "");
                        bill["sfullname"] = mySaleBillParam.GetValue<string>("sfullname", "");
                    }
                    // ktypeid and kfullname keep the blank bill's values when not supplied, but
                    // the d-, b- and deal fields below are overwritten with "" when missing.
                    bill["ktypeid"] = mySaleBillParam.ContainsKey("ktypeid") ? mySaleBillParam["ktypeid"] : bill["ktypeid"];
                    bill["kfullname"] = mySaleBillParam.ContainsKey("kfullname") ? mySaleBillParam["kfullname"] : bill["kfullname"];
                    bill["dtypeid"] = mySaleBillParam.GetValue<string>("dtypeid", "");
                    bill["dfullname"] = mySaleBillParam.GetValue<string>("dfullname", "");
                    bill["btypeid"] = mySaleBillParam.GetValue<string>("btypeid", "");
                    bill["bfullname"] = mySaleBillParam.GetValue<string>("bfullname", "");
                    bill["dealbtypeid"] = mySaleBillParam.GetValue<string>("dealbtypeid", "");
                    bill["dealbname"] = mySaleBillParam.GetValue<string>("dealbname", "");
                    bill["relatebuysalebillid"] = mySaleBillParam.ContainsKey("relatebuysalebillid") ? (mySaleBillParam["relatebuysalebillid"]) : null;
                    // The code is regenerated when etypeid or stypeid changed, or when the new
                    // bill has no code yet. For example, an unchanged handler on a bill with an
                    // empty code still gets a new code.
                    if (userEntupdate || string.IsNullOrEmpty(bill.GetValue<string>("billcode")))
                        bill["billcode"] = BillUtils.GetBillCode(dbHelper, bill);
                }
            }
            // Applied after the parameter merge, on both the prefilled and the plain path.
            pubItem.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // Returns null when no index row exists for the id, before any file or detail lookup.
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 139);
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "GiveBill", "1");
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchGive passVch = new PassVchGive();
            return passVch.Pass(bill);
        }

    }


    [NeedLogin]
    public class ExpenseAllocateBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_ALLOCATE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_EXPENSE_ALLOCATE_VCHPASS;
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            // 10 must match the number used in NewMoneyBill and BillIsIncludeFile below.
            Service.OperatorBillAuthority authority = new Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(10));
            Context["totalVisible"] = authority.CanShow("total");
            Context["ntotalVisible"] = authority.CanShow("ntotal");
            Context["baseVisible"] = authority.CanShow("base");
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new ExpenseAllocateBillHelper(dbHelper);
        }
    }

    public class ExpenseAllocateBillHelper : MoneyBillHelper
    {
        public ExpenseAllocateBillHelper(DbHelper dbHelper) : base(dbHelper) { }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject accountCurrency = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return accountCurrency;
        }

        public override IHashObject NewBill()
        {
            IHashObject pubItem = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, 10);
            pubItem.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            // Same shape as the goods bill: null when the index is missing, otherwise the file
            // flag and money-bill details are added to the same object.
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 10);
            BillUtils.LoadMoneyBill(dbHelper, bill, "moneybill");
            return bill;
        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassAchMoneyBill passVch = new PassAchMoneyBill();
            return passVch.Pass(bill);
        }
    }

    [NeedLogin]
    public class BillSerialDealService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
