/*
 * Serves the other stock-in bill page. OtherInBillService sets the page's permission flags in
 * Initialize. Through the overrides the base GoodsBillService calls, it reports bill type 201 and
 * supplies an OtherInBillHelper bound to the request's DbHelper. The helper builds new bills with
 * the base account-currency values added and loads saved bills with an attachment flag and cost
 * markers. It hands every save to PassVchOtherInBill.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using Galbenia.XiWa.Script;
using System.Collections.Generic;
using CarpaServer.Vch;

namespace CarpaServer.OtherInOutBill
{
    /// <summary>
    /// 其它入库单据
    /// 经理级别的用户可以审核单据
    /// </summary>
    public class OtherInBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            // LoadAuditBill and VaildataSave carry this bill type's load and pass permissions to
            // the page.
            this.Context["LoadAuditBill"] = Limit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD;
            this.Context["VaildataSave"] = Limit.LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS;
            // Administrators always get the upload control; other users get it only when they hold
            // the bill upload permission.
            this.Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new OtherInBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            // The same type number 201 is used by NewBill and by the attachment check in LoadBill,
            // so all three must change together.
            return 201;
        }
    }

    public class OtherInBillHelper : GoodsBillHelper
    {
        public OtherInBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }
        /// <summary>
        /// 获取期初
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            //获取建账日期
            IHashObject AccountCurrency = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return AccountCurrency;
        }
        //新建单据
        public override IHashObject NewBill()
        {
            IHashObject AccountCurrency = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 201);
            // The base account-currency values are copied into the new bill before it is returned.
            AccountCurrency.CopyTo(bill);
            return bill;
        }

        //获取单据
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // A missing index record yields null, and the attachment and detail steps are skipped.
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 201);
            BillUtils.LoadOtherOutBill(dbHelper, bill);
            // Without the cost-price permission, the bill and every detail row are marked
            // nocostlimit. The cast expects details to hold a HashObjectList once LoadOtherOutBill
            // has run.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList listDetail = (HashObjectList)bill["details"];
                for (int i = 0; i < listDetail.Count; ++i)
                {
                    listDetail[i]["nocostlimit"] = true;
                }
            }
            return bill;

        }

        //保存单据
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchOtherInBill pass = new PassVchOtherInBill();
            // The list that PassVchOtherInBill.Pass returns goes back to the caller unchanged.
            return pass.Pass(bill);
        }
    }
}
