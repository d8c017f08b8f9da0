/*
 * Provides the page service and bill helper for bills of type 148. The service adds rights and
 * display flags on top of GoodsBillService. It exposes web methods for totals, serial lookup and
 * the account-validation setting. CreateBillHelper gives the base class an AdvantageBillHelper on
 * the same DbHelper, and that helper creates, loads and saves the bill.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class AdvantageBillService : GoodsBillService
	{
        
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_ADVANTAGE_VCHPASS;
            // Balance processing is on only when the base page has set GridReadOnly to "1".
            Context["BalanceProcess"] = (Context["GridReadOnly"].ToString() == "1");
            Context["BillUpFileVisible"] = (UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES);
            // A missing isini counts as "0", so the bill is treated as ordinary unless isini holds
            // another value.
            Context["isnormalbill"] = PageParams.GetValue<string>("isini", "0") == "0" ? true : false;//是否普通单据                       
        }       

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new AdvantageBillHelper(dbHelper);
        }
        [NeedSyncProxy, WebMethod]
        public IHashObject CalcTotal(HashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.AdvantageCalcTotal(dbHelper, param);
            }
        }
        [WebMethod]
        public IHashObject GetSerial(HashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.PriceProtectSerialSearch(dbHelper, param);
            }
        }
		[WebMethod, NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }

	}

    public class AdvantageBillHelper : GoodsBillHelper
    {

        public AdvantageBillHelper(DbHelper dbHelper)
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
            // The base account currency fields are read first, then copied onto the new bill
            // before it is returned.
            IHashObject _SysBaseAccountCurrency = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 148);
            _SysBaseAccountCurrency.CopyTo(bill);
            return bill;
        }
      
        public override IHashObject LoadBill(int billnumberId)
        {
            // Returns null when no bill header exists for the id, before any details are loaded.
            IHashObject bill = BillUtils.LoadAdvantageBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            // The include-file flag is set on the header before the details are added to the same
            // bill object.
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 148);
            BillUtils.LoadAdvantageBillDetails(dbHelper, bill);
            
            return bill;
        }
       
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed entirely to PassOchAdvantage, and its result list is returned as
            // is.
            PassOchAdvantage passOchAdvantage = new PassOchAdvantage();
            return passOchAdvantage.Pass(bill);
        }
    } 
}
