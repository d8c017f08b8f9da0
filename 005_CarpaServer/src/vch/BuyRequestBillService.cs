/*
 * Handles the buy request bill, bill type 204. BuyRequestBillService prepares the page context and
 * creates a BuyRequestBilHelper. The helper builds new bills, hands saving to
 * PassVchBuyRequstBill, and loads a bill's index, details and custom data.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BuyRequestBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Tells the page whether the bill given by BillnumberId is already settled.
            Context["billsolved"] = Vch.BillUtils.Billinsolved(PageParams.GetValue<string>("BillnumberId"));
            // Administrators can always see the file upload. Other users can see it only when they
            // hold LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
        }
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new BuyRequestBilHelper(dbHelper);
        }
    }

    public class BuyRequestBilHelper : GoodsBillHelper
    {
        public BuyRequestBilHelper(DbHelper dbHelper)
            : base(dbHelper)
        {

        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject result = AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);

            return result;
        }

        public override IHashObject NewBill()
        {
            IHashObject info = GetSysBaseAccountCurrency();

            IHashObject header = Vch.BillUtils.NewGoodsBill(dbHelper, 204);
            
            // The account-currency values are copied onto the new header, so where both share a
            // key, the currency value is the one kept.
            info.CopyTo(header);

            
            return header;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchBuyRequstBill pass = new PassVchBuyRequstBill();
            // Saving is passed entirely to PassVchBuyRequstBill, and its result list is returned
            // unchanged.
            return pass.Pass(bill);
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = Vch.BillUtils.LoadBuyRequestBillIndex(dbHelper,billnumberId);
            if (bill == null)
            {
                // A missing index row ends the load with null, before any details or custom data
                // are read.
                return null;
            }

            #region 组织单据数据并返回
            //组织单据数据并返回
            bill["billincludefile"] = Vch.BillUtils.BillIsIncludeFile(billnumberId.ToString(), 204);

            Vch.BillUtils.LoadBuyRequestBillDetails(dbHelper, bill);
            BillUtils.GetCustomData(dbHelper, bill);
            BillUtils.GetCustomDataDetails(dbHelper, bill);
            // Without the cost-price permission, the bill and every detail row are flagged
            // nocostlimit. The cast throws if "details" is not a HashObjectList.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList details = (HashObjectList)bill["details"];
                for (int n = 0; n < details.Count; n++)
                {
                    details[n]["nocostlimit"] = true;
                }
            }
            
            #endregion

            return bill;
        }

    }

}
