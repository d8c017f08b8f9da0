/*
 * Provides the page service and bill helper for money bills of type 85. FixedSaleBillService
 * extends MoneyBillService with audit-load, save, upload and field-visibility flags.
 * CreateBillHelper supplies a FixedSaleBillHelper that creates, loads and saves the bill through
 * the shared DbHelper.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Vch
{
	[NeedLogin]
    public class FixedSaleBillService : MoneyBillService
	{
        
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_FIXED_SALE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_FIXED_SALE_VCHPASS;
            // Balance processing is on only when the base page has set GridReadOnly to "1".
            // Administrators always see the upload option.
            Context["BalanceProcess"] = (Context["GridReadOnly"].ToString() == "1");
            Context["BillUpFileVisible"] = (UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES);

            // Field rights are looked up with bill type 85 passed as a string. Total, ntotal and
            // base visibility all come from this one authority object.
            CarpaServer.Service.OperatorBillAuthority _authority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(85));
            Context["totalVisible"] = _authority.CanShow("total");
            Context["ntotalVisible"] = _authority.CanShow("ntotal");
            Context["baseVisible"] = _authority.CanShow("base");           
        }
        

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new FixedSaleBillHelper(dbHelper);
        }

		[WebMethod, NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
	}

    public class FixedSaleBillHelper : MoneyBillHelper
    {

        public FixedSaleBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }      

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject result = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return result;
        }
       
        public override IHashObject NewBill()
        {
            // The base account currency values are copied onto the new type-85 money bill before
            // it is returned.
            IHashObject _SysBaseAccountCurrency = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, 85);
            _SysBaseAccountCurrency.CopyTo(bill);
            return bill;
        }
 
        
        public override IHashObject LoadBill(int billnumberId)
        {
            // A missing header returns null. Otherwise the include-file flag is set and the money
            // bill body is loaded under the "MoneyBill" name.
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 85);
            BillUtils.LoadMoneyBill(dbHelper, bill, "MoneyBill");
            return bill;
        }
       
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed to PassAchMoneyBill, and its result list is returned unchanged.
            PassAchMoneyBill passAchMoneyBill = new PassAchMoneyBill();
            return passAchMoneyBill.Pass(bill);
        }
    }    
}
