/*
 * Sets per-user display and edit flags in the Context for goods bill type 173 and hands bill work
 * to RepairAllotInBillHelper through CreateBillHelper. The helper merges base account currency
 * fields into new bills. On load it maps the second warehouse to the "in" keys and the first to
 * the "out" keys. It passes saves to PassWxIn. Each web method opens its own DbHelper and disposes
 * it before returning.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class RepairAllotInBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["LoadAuditBill"] = Limit.LIMIT_WX_IN_BILL_LOAD;
            this.Context["VaildataSave"] = Limit.LIMIT_WX_IN_BILL_VCHPASS;           //保存时是否有审核权限
            // Admins get attachments enabled whatever LIMIT_BILL_UPLOADFILES says.
            this.Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;       //单据附件是否可用限制
            // Column permissions are read for bill type 173, the same number NewBill and LoadBill
            // use.
            OperatorBillAuthority OBA = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(173));
            this.Context["qtyVisible"] = OBA.CanShow("qty");
            this.Context["priceVisible"] = OBA.CanShow("price");
            this.Context["totalVisible"] = OBA.CanShow("total");
            this.Context["baseVisible"] = OBA.CanShow("comment");
            this.Context["UseCostPrice"] = false;                                    //是否使用经销价核算价格
            this.Context["priceReadOnly"] = true;                                    //单据单价是否只读
            this.Context["totalReadOnly"] = true;                                    //单据金额是否只读
            this.Context["CaclPriceVisible"] = true;                                 //重新核算价格按钮
            this.Context["ifuseprice"] = true;
            // A costing value of "3" in the user config hides the recalculate-price button.
            if ((string)((HashObject)this.Context["UserConfig"])["costing"] == "3")
            {
               this.Context["CaclPriceVisible"] = false;
             }
            // This must run after the CanShow calls above, because it overrides their price and
            // total visibility whenever the cost price check limit is off.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                //是否允许查询经销价
                this.Context["UseCostPrice"] = true;
                this.Context["priceVisible"] = false;
                this.Context["totalVisible"] = false;
            }
        }
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RepairAllotInBillHelper(dbHelper);
        }
        [WebMethod]
        public IHashObjectList GetCostPrice(string ktypeid, HashObjectList details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The lookup finishes before the using block disposes dbHelper.
                return BillUtils.GetCostPrice(dbHelper, ktypeid, details);
            }
        }

        /// <summary>
        /// 报表打印的接口
        /// </summary>
        /// <param name="stockInfo"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetStockPrintInfo(IHashObject stockInfo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The print info is written into stockInfo, and that same object is returned.
                BillUtils.GetStockPrintInfo(dbHelper, stockInfo);
                return stockInfo;
            }
        }
    }

    public class RepairAllotInBillHelper : GoodsBillHelper
    {
        public RepairAllotInBillHelper(DbHelper dbHelper) : base(dbHelper) { }
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject Info = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return Info;
        }
        public override IHashObject NewBill()
        {
            IHashObject baseAccount = GetSysBaseAccountCurrency();
            IHashObject info = BillUtils.NewGoodsBill(dbHelper, 173);
            // The currency fields are copied onto the new bill object, and that object is
            // returned.
            baseAccount.CopyTo(info);
            return info;
        }
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing bill index yields null, and no details are loaded.
            if (bill == null) return null;
            // The stored "2" fields are the receiving warehouse, and the unsuffixed ones are the
            // sending warehouse.
            bill["kfullnamein"] = bill["kfullname2"];
            bill["ktypeidin"] = bill["ktypeid2"];
            bill["kfullnameout"] = bill["kfullname"];
            bill["ktypeidout"] = bill["ktypeid"];
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 173);
            RepairBillUtils.LoadMoveBillDetails(dbHelper, bill);
            return bill;
        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassWxIn passWxIn = new PassWxIn();
            // Saving goes through PassWxIn rather than the base helper.
            return passWxIn.Pass(bill);
        }
    }
}
