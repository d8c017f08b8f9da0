/*
 * Serves the repair replacement bill page for bill type 168. Initialize fills the context with
 * repair mode, state and property choice lists, permission flags and per-operator field
 * visibility. RepairChangeBillHelper builds new bills from the goods bill template and loads saved
 * ones with RepairBillUtils' index and change-detail loaders. It saves through PassWxReplace.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// Summary description for RepairChangeBill
    /// </summary>
    [NeedLogin]
    public class RepairChangeBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The three choice lists come from RepairBillUtils and are fixed when the page
            // initializes.
            Context["RepairMode"] = RepairBillUtils.GetRepairMode();//维修方式
            Context["State"] = RepairBillUtils.GetState();//状态
            Context["WxProperty"] = RepairBillUtils.GetWxProperty();//维修退换性质
            Context["VaildataSave"] = Limit.LIMIT_WX_REPLACE_BILL_VCHPASS;
            Context["LoadAuditBill"] = Limit.LIMIT_WX_REPLACE_BILL_LOAD;
            // This takes three rows off the base default. A base value of 10 gives 7, and a
            // missing value converts to 0 and gives -3.
            Context["DefaultRowCount"] = Convert.ToInt32(Context["DefaultRowCount"]) - 3;
            // GridReadOnly must already be set by base.Initialize. Only the value "1" enables
            // balance processing.
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            // The wxtotal and comment fields are shown or hidden per operator for type code 168.
            CarpaServer.Service.OperatorBillAuthority o = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(168));

            Context["wxtotalVisible"] = o.CanShow("wxtotal");
            Context["commentVisible"] = o.CanShow("comment");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RepairChangeBillHelper(dbHelper);
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject LoadReceiveReGetBillCode(HashObject bill)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The shared buy and sale loader supplies the bill code for the bill passed in,
                // using a DbHelper opened for this call only.
                return BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
            }
        }

        [WebMethod, NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
    }

    public class RepairChangeBillHelper : GoodsBillHelper
    {
        public RepairChangeBillHelper(DbHelper dbHelper)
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
            // Type 168 here matches the code used in Initialize and in the attachment check.
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 168);

            sysCurrency.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            // If RepairBillUtils finds no index for the id, null is returned and no detail loading
            // happens.
            IHashObject bill = RepairBillUtils.LoadRepairBillIndex(dbHelper, billnumberId);
            if (bill == null) return null;

            /*附件*/
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 168);

            // Change details are added to the same bill object after the attachment flag.
            RepairBillUtils.LoadChangeBillDetail(dbHelper, bill);
            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed entirely to PassWxReplace.
            PassWxReplace pass = new PassWxReplace();
            return pass.Pass(bill);
        }
    }
}
