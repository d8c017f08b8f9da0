/*
 * Web service and helper for expense-occurrence bills of bill type 5, built on the money-bill base
 * classes. The service's Initialize runs the base setup and then sets audit-load, save-permission,
 * upload and column-visibility flags in Context. CreateBillHelper returns ExpenseHappenBillHelper,
 * which builds new bills with base-currency fields, loads the index plus its MoneyBill lines, and
 * saves through PassAchMoneyBill.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 费用发生单
    /// </summary>
    [NeedLogin]
    public class ExpenseHappenBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_HAPPEN_VCHTYPE; 
            this.Context["VaildataSave"] = Limit.LIMIT_EXPENSE_HAPPEN_VCHPASS;
            // Admins always see the upload control; other users follow LIMIT_BILL_UPLOADFILES.
            this.Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // Column rights are looked up for this user against bill type 5, the type the helper
            // uses for new and loaded bills.
            var ope = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(5));
            this.Context["totalVisible"] = ope.CanShow("total");
            this.Context["ntotalVisible"] = ope.CanShow("ntotal");
            this.Context["baseVisible"] = ope.CanShow("base");
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new ExpenseHappenBillHelper(dbHelper);
        }
    }

    public class ExpenseHappenBillHelper : MoneyBillHelper
    {
        public ExpenseHappenBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        /// <summary>
        /// 获取系统本位币账户币种
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject object1 = VoucherBillUtils.GetSysBaseAccountCurrency(this.dbHelper);
            return object1;
        }

        #region IBillHelper 成员

        /// <summary>
        /// 新建ExpenseHappend
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            IHashObject object1 = GetSysBaseAccountCurrency();
            IHashObject object2 = BillUtils.NewMoneyBill(this.dbHelper, 5);
            // Copies the base-currency entries into the blank money bill, so a new expense bill
            // starts in the system currency.
            object1.CopyTo(object2);
            return object2;
        }

        /// <summary>
        /// 打开ExpenseHappenBill
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(this.dbHelper, billnumberId);
            // If no index row exists, null is returned before the attachment or line lookup.
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 5);
            // Fills the bill's lines from MoneyBill, after the attachment flag has been set on the
            // same object.
            BillUtils.LoadMoneyBill(this.dbHelper, bill, "MoneyBill");
            return bill;
        }

        /// <summary>
        /// 保存ExpenseHappend
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassAchMoneyBill pass = new PassAchMoneyBill();
            return pass.Pass(bill);
        }
        #endregion
    }
}
