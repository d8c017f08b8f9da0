/*
 * Serves the repair go-to bill (WX_GOTO_VCHTYPE) and mirrors the allot-out service. Initialize
 * sets separate visibility flags for the In and Out grids, along with limits and repair
 * properties. The helper builds currency-filled new bills and loads bills through repair-specific
 * index and detail loaders. Saving goes through PassWxGoto.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
	[NeedLogin()]
	public class RepairGoToBillService :GoodsBillService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["VaildataSave"] = Limit.LIMIT_WX_GOTO_BILL_VCHPASS;
			Context["LoadAuditBill"] = Limit.LIMIT_WX_GOTO_BILL_LOAD;
			// The default row count is one less than the base value, so 10 becomes 9.
			Context["DefaultDblRowCount"] = Convert.ToInt32(Context["DefaultDblRowCount"]) - 1;
			Context["WxProperty"] = RepairBillUtils.GetWxProperty();
			// BalanceProcess is true only when GridReadOnly reads "1". This relies on
			// base.Initialize having set GridReadOnly.
			Context["BalanceProcess"] = ((Context["GridReadOnly"]).ToString() == "1" ? true : false);
			Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
			// The In and Out grids use separate authority keys: the bill type number followed by
			// "In" or "Out".
			OperatorBillAuthority roInAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.WX_GOTO_VCHTYPE) + "In");
			Context["qtyInVisible"] = roInAuthority.CanShow("qty");
            Context["commentInVisible"] = roInAuthority.CanShow("comment");
			OperatorBillAuthority roOutAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.WX_GOTO_VCHTYPE) + "Out");
			Context["qtyOutVisible"] = roOutAuthority.CanShow("qty");
			Context["priceOutVisible"] = roOutAuthority.CanShow("price");
			Context["totalOutVisible"] = roOutAuthority.CanShow("total");
            Context["commentOutVisible"] = roOutAuthority.CanShow("comment");
		}

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			return new RepairGoToBillHelper(dbHelper);
        }

		[WebMethod()]
		[NeedSyncProxy()]
		public IHashObject LoadReceiveReGetBillCode(HashObject bill)
		{
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The bill code is regenerated on a fresh connection that is disposed afterward.
                return BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
            }
		}

        [WebMethod()]
        [NeedSyncProxy()]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
	}
	
	public class RepairGoToBillHelper : GoodsBillHelper
	{
		public RepairGoToBillHelper(DbHelper dbHelper)
			: base(dbHelper)
		{
			
		}
		
		private IHashObject GetSysBaseAccountCurrency()
		{
			IHashObject acCurrency = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
			return acCurrency;
		}
		
		public override IHashObject NewBill()
		{ 
			IHashObject acCurrency = GetSysBaseAccountCurrency();
			IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)CarpaServer.Common.BillType.WX_GOTO_VCHTYPE);
			acCurrency.CopyTo(bill);
			return bill;
		}
		
		public override IHashObject LoadBill(int billnumberId)
		{
			// Unlike the allot-out helper, details are loaded before the warehouse fields are
			// mapped to their in/out names.
			IHashObject bill = RepairBillUtils.LoadRepairBillIndex(dbHelper, billnumberId);
			if (bill == null) return null;
			RepairBillUtils.LoadSelfGoToBillDetail(dbHelper, bill);
			bill["ktypeidin"] = bill["ktypeid2"];
			bill["kfullnamein"] = bill["kfullname2"];
			bill["ktypeidout"] = bill["ktypeid"];
			bill["kfullnameout"] = bill["kfullname"];
			bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.WX_GOTO_VCHTYPE);
			return bill;
		}
		
		public override IHashObjectList SaveBill(IHashObject bill)
		{
			// A new PassWxGoto is created for each save, and its result list is returned
			// unchanged.
			PassWxGoto pass = new PassWxGoto();
            return pass.Pass(bill);
		}

	}
}
