/*
 * Backs the add-receipt money bill page for bill type 116. The service sets permission and
 * field-visibility flags in the context. It supplies a GatherAddBillHelper, through which the base
 * MoneyBillService creates, loads and saves bills. A new bill starts from the system base account
 * currency copied into a blank type-116 bill, and saving is handed to PassAchBTypeBill.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class GatherAddBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_GETMONEY_ADD_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_GATHERING_ADD_VCHPASS;
            // Admins always see the upload control; other users need the upload permission.
            Context["BillUpFileVisible"] = (UserInfo.IsAdmin) ? true : Limit.LIMIT_BILL_UPLOADFILES;
            
            CarpaServer.Service.OperatorBillAuthority OBA = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(116));
            // The total column shows only when the operator may see it and foreign currency is
            // enabled.
            Context["totalVisible"] = OBA.CanShow("total") && SysData.IsForeignCurrency;
            Context["ntotalVisible"] = OBA.CanShow("ntotal");
            Context["baseVisible"] = OBA.CanShow("base");
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new GatherAddBillHelper(dbHelper);
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }

    }

    public class GatherAddBillHelper : MoneyBillHelper
    {
        public GatherAddBillHelper(DbHelper dbHelper) : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject result = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
             

            return result;
        }

        public override IHashObject NewBill()
        {
            IHashObject helper = GetSysBaseAccountCurrency();
            IHashObject result = BillUtils.NewMoneyBill(dbHelper, 116);
            // The currency values are copied onto the new bill object, which is what the page
            // receives.
            helper.CopyTo(result);
            
            return result;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject m_Bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill number returns null rather than a partly filled bill.
            if (m_Bill == null) return null;
            m_Bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(),116);
          
            BillUtils.LoadBtypeMoneyBill(dbHelper, m_Bill, "AdDebtBill");
            return m_Bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassAchBTypeBill passbill = new PassAchBTypeBill();
            return passbill.Pass(bill);
        }

    }
}
