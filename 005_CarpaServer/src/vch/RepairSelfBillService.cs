/*
 * Drives the bill page for bill type 166. RepairSelfBillService sets permission and
 * column-visibility flags in Context and supplies RepairSelfBillHelper as its bill helper. That
 * helper builds new bills, loads existing ones with their in and out warehouse fields, and passes
 * saves to PassWxSelf. Column rights are read separately for the In and Out sides of the bill.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class RepairSelfBillService : GoodsBillService {
        public override void Initialize() {
            base.Initialize();
            Context["VaildataSave"] = Limit.LIMIT_WX_SELF_BILL_VCHPASS;
            Context["LoadAuditBill"] = Limit.LIMIT_WX_SELF_BILL_LOAD;
            // Stores one less than the DefaultDblRowCount value already in Context.
            Context["DefaultDblRowCount"] = Convert.ToInt32( Context["DefaultDblRowCount"]) - 1;
            Context["WxProperty"] = RepairBillUtils.GetWxProperty();

            // Admins always see the upload control; for other users it depends on
            // LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            // The authority key is "166In" here and "166Out" below, which gives separate column
            // rights for the two sides of the bill.
            OperatorBillAuthority oba = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(166)+"In");
            Context["qtyInVisible"] = oba.CanShow("qty");
            Context["commentInVisible"] = oba.CanShow("comment");
            OperatorBillAuthority oba2 = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(166)+"Out");
            Context["qtyOutVisible"] = oba2.CanShow("qty");
            Context["priceOutVisible"] = oba2.CanShow("price");
            Context["totalOutVisible"] = oba2.CanShow("total");
            Context["commentOutVisible"] = oba2.CanShow("comment");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper) {
            return new RepairSelfBillHelper(dbHelper);
        }

        /// <summary>
        /// 维修接收单转维修出库单时重新获取挂单单号
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject LoadReceiveReGetBillCode(HashObject bill) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                return BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
            }
        }
    }

    public class RepairSelfBillHelper : GoodsBillHelper {
        public RepairSelfBillHelper(DbHelper dbHelper)
            : base(dbHelper) {
        }

        /// <summary>
        /// 取System库本位币信息
        /// </summary>
        private IHashObject GetSysBaseAccountCurrency() {
            IHashObject obj = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return obj;
        }

        /// <summary>
        /// Base-currency fields from GetSysBaseAccountCurrency are copied onto the new type-166
        /// bill after it is created.
        /// </summary>
        public override IHashObject NewBill() {
            IHashObject sysbase = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 166);
            sysbase.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId) {
            IHashObject bill = RepairBillUtils.LoadRepairBillIndex(dbHelper, billnumberId);
            // A missing bill index returns null before any details are loaded.
            if (bill == null) return null;
            RepairBillUtils.LoadSelfGoToBillDetail(dbHelper, bill);
            // The ktypeid2 fields become the in-warehouse fields and the ktypeid fields the
            // out-warehouse fields, under the names the page reads.
            bill["ktypeidin"] = bill["ktypeid2"];
            bill["kfullnamein"] = bill["kfullname2"];
            bill["ktypeidout"] = bill["ktypeid"];
            bill["kfullnameout"] = bill["kfullname"];
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 166);
            return bill;
        }

        /// <summary>
        /// Saving is passed to PassWxSelf, and its result list is returned unchanged.
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill) {
            PassWxSelf passVch = new PassWxSelf();
            return passVch.Pass(bill);
        }
    }
}
