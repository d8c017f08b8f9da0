/*
 * Sets up a login-protected money bill page for the SALESHAREFEEBILL_VCHTYPE bill type. Initialize
 * adds the current user's permission flags and field visibility to the context. CreateBillHelper
 * supplies the helper that the base service uses for bill operations. The helper builds new bills
 * from the system base currency and a money-bill template, and sets share mode 1. It loads a
 * bill's index with its attached-file flag, share fees and share sources, and hands saving to
 * PassVchSaleExpenseAmortize.
 */
using System;
using System.Collections.Generic;


using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class SaleExpenseAmortizeBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_LOAD;
            Context["VaildataSave"] = Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_VCHPASS;
            // Admins always see file upload; other users follow the LIMIT_BILL_UPLOADFILES
            // permission.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // Column visibility is decided per operator for this one bill type.
            Service.OperatorBillAuthority authority = new Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.SALESHAREFEEBILL_VCHTYPE));
            Context["totalVisible"] = authority.CanShow("total");
            Context["baseVisible"] = authority.CanShow("base");
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new SaleExpenseAmortizeBillHelper(dbHelper);
        }
    }

    public class SaleExpenseAmortizeBillHelper : MoneyBillHelper
    {
        public SaleExpenseAmortizeBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject result = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return result;
        }

        public override IHashObject NewBill()
        {
            IHashObject baseAccountCurrency = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, (int)CarpaServer.Common.BillType.SALESHAREFEEBILL_VCHTYPE);
            baseAccountCurrency.CopyTo(bill);

            // 新增单据时分摊方式设为按销售金额进行分摊,用于客户端脚本改变设置
            bill["sharemode"] = 1;

            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill id returns null before any of the extra loads run.
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.SALESHAREFEEBILL_VCHTYPE);
            BillUtils.LoadShareFee(dbHelper, bill);
            BillUtils.LoadShareSource(dbHelper, bill);

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchSaleExpenseAmortize pass = new PassVchSaleExpenseAmortize();
            // Saving is handed entirely to PassVchSaleExpenseAmortize; this helper's dbHelper is
            // not passed to it.
            return pass.Pass(bill);
        }
    }
}
