/*
 * Serves the repair allot-out bill (WX_OUT_VCHTYPE). Initialize publishes limit flags and each
 * operator's column visibility for the page. The helper builds new bills with the base account
 * currency and loads stored bills. When loading, it maps the warehouse fields to in/out names and
 * marks cost limits. Saving is handed to PassWxOut.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using CarpaServer.AC;
using Galbenia.Common;

namespace CarpaServer.Vch
{
	[NeedLogin()]
	public class RepairAllotOutBillService : GoodsBillService 
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["LoadAuditBill"] = Limit.LIMIT_WX_OUT_BILL_LOAD;
			Context["VaildataSave"] = Limit.LIMIT_WX_OUT_BILL_VCHPASS;
			// Admins always see the upload control; other users depend on the limit.
			Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
			// Field visibility is looked up by user id and the bill type number as a string.
			OperatorBillAuthority roAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.WX_OUT_VCHTYPE));
			Context["qtyVisible"] = roAuthority.CanShow("qty");
			Context["priceVisible"] = roAuthority.CanShow("price");
			Context["totalVisible"] = roAuthority.CanShow("total");
            Context["baseVisible"] = roAuthority.CanShow("comment");
			Context["UseCostPrice"] = false;
			Context["priceReadOnly"] = false;
			Context["totalReadOnly"] = true;
			Context["ifuseprice"] = true;
			// UseCostPrice becomes true only when the operator holds the cost-price limit.
			if (Limit.LIMIT_CHECKCOSTPRICE)
			{
				Context["UseCostPrice"] = true;
			}
		}

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
		{
            return new RepairAllotOutBillHelper(dbHelper);
		}
		
		[WebMethod()]
        public IHashObjectList GetCostPrice(string ktypeid, HashObjectList details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each web method opens its own connection, which is disposed after the call.
                return BillUtils.GetCostPrice(dbHelper, ktypeid, details);
            }
        }
        
        [WebMethod()]
        public IHashObject GetStockPrintInfo(IHashObject stockInfo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BillUtils.GetStockPrintInfo(dbHelper, stockInfo);
                return stockInfo;
            }
        }
	}
	
	public class RepairAllotOutBillHelper : GoodsBillHelper
	{
		public RepairAllotOutBillHelper(DbHelper dbHelper)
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
			IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)CarpaServer.Common.BillType.WX_OUT_VCHTYPE);
			// The currency fields are copied onto the freshly built goods bill.
			acCurrency.CopyTo(bill);
			return bill;
		}
		
		public override IHashObject LoadBill(int billnumberId)
		{
			IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
			// No stored index means no bill, and null is returned.
			if (bill == null) return null;
			// The index keeps the in warehouse as kfullname2/ktypeid2 and the out warehouse as
			// kfullname/ktypeid. These are copied under the in/out names used by the page.
			bill["kfullnamein"] = bill["kfullname2"];
			bill["ktypeidin"] = bill["ktypeid2"];
			bill["kfullnameout"] = bill["kfullname"];
			bill["ktypeidout"] = bill["ktypeid"];
			bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.WX_OUT_VCHTYPE);
			RepairBillUtils.LoadMoveBillDetails(dbHelper, bill);
			// Without the cost-price limit, the header and every detail row are marked
			// nocostlimit.
			if (!Limit.LIMIT_CHECKCOSTPRICE)
			{
				bill["nocostlimit"] = true;
				// The cast relies on LoadMoveBillDetails having stored details as a
				// HashObjectList.
				HashObjectList hashbillList = (HashObjectList)bill["details"];
				for (int i = 0; i < hashbillList.Count; i++)
				{
					hashbillList[i]["nocostlimit"] = true;
				}
			}

			return bill;
		}
		
		public override IHashObjectList SaveBill(IHashObject bill)
		{
			PassWxOut pass = new PassWxOut();
			
            return pass.Pass(bill);
		}

	}
}
