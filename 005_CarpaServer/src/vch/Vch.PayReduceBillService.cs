/*
 * Page service and helper for the payment reduce money bill (PUTMONEY_REDUCE_VCHTYPE). Initialize
 * exposes permission flags and per-field visibility for this bill type in Context.
 * CreateBillHelper supplies PayReduceBillHelper, through which bills are created, loaded and
 * saved. New bills get default account and currency values, loaded bills get their attachment flag
 * and AdDebtBill counter-account detail, and saving is handed to PassAchBTypeBill.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using System.Web;

namespace CarpaServer.Vch
{
	[NeedLogin]
	public class PayReduceBillService : MoneyBillService
	{
		#region Page

		public override void Initialize()
		{
			base.Initialize();

			Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_PUTMONEY_REDUCE_VCHTYPE;
			Context["VaildataSave"] = Limit.LIMIT_PAY_REDUCE_VCHPASS;
			// Administrators always see the upload control; other users need
			// LIMIT_BILL_UPLOADFILES.
			Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;

			CarpaServer.Service.OperatorBillAuthority auth = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.PUTMONEY_REDUCE_VCHTYPE));
			// The local-currency total shows only when the field is permitted and foreign currency
			// is enabled.
			Context["totalVisible"] = auth.CanShow("total") && SysData.IsForeignCurrency; // 本币金额
			Context["ntotalVisible"] = auth.CanShow("ntotal"); //付款总金额
			Context["baseVisible"] = auth.CanShow("base"); //供应商欠款信息
		}

		protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			return new PayReduceBillHelper(dbHelper);
		}

        /// <summary>
        /// 表头是否需要验证科目
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }

		#endregion
	}

	public class PayReduceBillHelper : MoneyBillHelper
	{
		public PayReduceBillHelper(DbHelper dbHelper)
			:base(dbHelper)
		{
		}
		/// <summary>
		/// 获取账户、币别
		/// </summary>
		/// <returns></returns>
		private IHashObject GetSysBaseAccountCurrency()
		{
			IHashObject bill = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);

			return bill;
		}
		public override IHashObject NewBill()
		{
			// The default account and currency fields from VoucherBillUtils are copied onto the
			// newly created bill of this type.
			IHashObject bill = GetSysBaseAccountCurrency();
			IHashObject moneybill = BillUtils.NewMoneyBill(dbHelper, (int)CarpaServer.Common.BillType.PUTMONEY_REDUCE_VCHTYPE);
			bill.CopyTo(moneybill);
			return moneybill;

		}

		public override IHashObject LoadBill(int billnumberId)
		{
			// Returns null when no bill index exists for the number. Otherwise it adds
			// billincludefile and loads the AdDebtBill counter-account rows into the same object.
			var bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
			if (bill == null)
				return null;

			bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.PUTMONEY_REDUCE_VCHTYPE);
			BillUtils.LoadBtypeMoneyBill(dbHelper, bill, "AdDebtBill"); //对方科目明细			
			return bill;
		}

		public override IHashObjectList SaveBill(IHashObject bill)
		{
			// Each save creates a new PassAchBTypeBill and returns its Pass result.
			var pass = new PassAchBTypeBill();
			return pass.Pass(bill);
            
		}
	}

}
