/*
 * Serves the price protection bill page. The service sets permission flags and offers web methods
 * for protected prices, protection totals per settlement unit, serial numbers and an account-check
 * setting. It creates PriceProtectGetBillHelper for bill work: new bills come from the goods bill
 * template for type 151, loading uses the price-protection index and detail loaders plus an
 * attachment flag, and saving goes through PassOchPriceProtect.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// Summary description for PriceProtectGet
    /// </summary>
    [NeedLogin]
    public class PriceProtectGetBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_GETPRICEPROTECT_VCHPASS;
            // This reads GridReadOnly as set by base.Initialize. Only the value "1" turns balance
            // processing on.
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new PriceProtectGetBillHelper(dbHelper);
        }

        /// <summary>
        /// 根据商品和结算单位ID加载保价保护价核单信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetPriceProtectPrice(HashObject param)
        {
            // Each lookup opens its own DbHelper and disposes it after the BillUtils call returns.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.GetPriceProtectPrice(dbHelper, param);
            }

        }

        /// <summary>
        /// 根据结算单位ID及有保价保护的数据总数和总金额
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject BtypePriceProtectTotal(HashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.BtypePriceProtectTotal(dbHelper, param);
            }

        }

        [WebMethod]
        /// <summary>
        /// 获取串号信息
        /// </summary>
        /// <param name="param">结算单位ID及结算单日（根据gotDate查询在结算单位日期之前的数据）</param>
        /// <returns>串号明细</returns>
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
            // Returns the system setting directly, without a database call.
            return SysData.IfValidateAccount;
        }
    }

    public class PriceProtectGetBillHelper : GoodsBillHelper
    {
        public PriceProtectGetBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sysCurrency = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sysCurrency;
        }

        public override IHashObject NewBill()
        {
            IHashObject sysCurrency = GetSysBaseAccountCurrency();
            // The template uses type code 151, the same code as the attachment lookup in LoadBill.
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 151);

            sysCurrency.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            // This uses the price-protection index loader instead of the generic one. It returns
            // null when no index is found.
            IHashObject bill = BillUtils.LoadPriceProtectBillIndex(dbHelper, billnumberId);
            if (bill == null) return null;

            /*附件*/
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 151);
            
            // Details are loaded into the same bill object once the attachment flag is set.
            BillUtils.LoadPriceProtectBillDetails(dbHelper, bill);
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed wholly to PassOchPriceProtect.
            PassOchPriceProtect pass = new PassOchPriceProtect();
            return pass.Pass(bill);
        }
    }
}
