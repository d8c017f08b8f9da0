/*
 * Handles the GETMONEY_REDUCE_VCHTYPE money bill. Initialize publishes the load, save, attachment
 * and column-visibility permissions to the page. CreateBillHelper supplies a
 * GatherReduceBillHelper bound to the caller's DbHelper. That helper creates new bills with type
 * code 115 and seeds them with the system base account currency. It loads a saved bill with its
 * attachment flag and btype money detail, and saves through PassAchBTypeBill.
 */
namespace CarpaServer.Vch
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa;
    using CarpaServer.AC;
    using CarpaServer.Service;
    using CarpaServer;
    using System;

    [NeedLogin]
    public class GatherReduceBillService : MoneyBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_GETMONEY_REDUCE_VCHTYPE;
            base.Context["VaildataSave"] = Limit.LIMIT_GATHERING_REDUCE_VCHPASS;
            // Administrators always see the attachment upload. Other users see it only when they
            // have the upload limit.
            base.Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.GETMONEY_REDUCE_VCHTYPE));
            //是否显示外币、本币收款
            base.Context["totalVisible"] = authority.CanShow("total") && SysData.IsForeignCurrency;
            // Unlike totalVisible, these two columns depend only on the operator's bill authority.
            base.Context["ntotalVisible"] = authority.CanShow("ntotal");
            base.Context["baseVisible"] = authority.CanShow("base");
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new GatherReduceBillHelper(dbHelper);
        }

        /// <summary>是否验证账号</summary>
        [NeedSyncProxy]
        [WebMethodAttribute]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
    }

    public class GatherReduceBillHelper : MoneyBillHelper
    {
        public GatherReduceBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject hashObj = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);

            return hashObj;
        }
        public override IHashObject NewBill()
        {
            // The system base account currency values are copied into the newly created money bill
            // data.
            IHashObject hashObj = GetSysBaseAccountCurrency();
            IHashObject billData = BillUtils.NewMoneyBill(dbHelper, 115);
            hashObj.CopyTo(billData);
            return billData;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject billData = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            // An unknown bill number gives null before any detail or attachment lookup runs.
            if (billData == null)
            {
                return null;
            }

            billData["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.GETMONEY_REDUCE_VCHTYPE);
            // The btype money detail is loaded into the bill data under the AdDebtBill name.
            BillUtils.LoadBtypeMoneyBill(dbHelper, billData, "AdDebtBill");
            return billData;
        }

        /// <summary>当前操作员保存单据</summary>
        /// <returns>返回结果-如果为空,即代表成功</returns>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving does not use this helper's DbHelper. The bill is handed as a whole to
            // PassAchBTypeBill.Pass.
            PassAchBTypeBill passBill = new PassAchBTypeBill();
            return passBill.Pass(bill);
        }
    }
}
