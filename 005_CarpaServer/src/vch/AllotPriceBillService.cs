/*
 * Handles the price allot bill page: on top of GoodsBillService it sets permission and visibility
 * flags for bill type 21 and creates AllotPriceBillHelper for loading and saving. The web methods
 * fill in stock balance print info and inbound cargo space for detail rows, each opening its own
 * DbHelper that is disposed when the call ends.
 */
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
	/// <summary>
	/// AllotPriceBill.aspx的页面处理类
	/// </summary>
	[NeedLogin]
	public class AllotPriceBillService : GoodsBillService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_PRICE_ALLOT_VCHTYPE;
			Context["VaildataSave"] = Limit.LIMIT_PRICE_ALLOT_VCHPASS; //保存验证
			Context["PriceTypeListVisible"] = true;            //价格类型下拉框可见性
			Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;  //批量增加不可用
			// Admins can always upload files, while other operators depend on
			// LIMIT_BILL_UPLOADFILES.
			Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
			// "21" is this bill type's authority key and matches GetBillType.
			var opBill = new OperatorBillAuthority(UserInfo.UserID, "21");
			Context["qtyVisible"] = opBill.CanShow("qty");
			Context["priceVisible"] = opBill.CanShow("price");
			Context["totalVisible"] = opBill.CanShow("total");
			// taxgridtype and discountgridtype are read back from Context as bools, so they must
			// already be set before these lines; a column shows only when its grid type is on and
			// the operator may view it.
			Context["taxVisible"] = (bool)Context["taxgridtype"] && opBill.CanShow("tax");
			Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && opBill.CanShow("taxprice");
			Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && opBill.CanShow("taxtotal");
			Context["discountVisible"] = (bool)Context["discountgridtype"] && opBill.CanShow("discount");
			Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && opBill.CanShow("discountprice");
			Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && opBill.CanShow("discounttotal");
			Context["nocompleteqtyVisible"] = opBill.CanShow("nocompleteqty");
			//单据的价格字段中“从商品档案中转入出库仓库调价”
			Context["priceadjust"] = true & Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0";
			Context["baseVisible"] = opBill.CanShow("base");
		}

		protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			// The base class loads and saves bills through this helper.
			return new AllotPriceBillHelper(dbHelper);
		}

		///<summary>
		///保存商品据时，计算每一行明细的库存余量
		///</summary>
		[WebMethod, NeedSyncProxy]
		public IHashObject GetStockPrintInfo(IHashObject stockInfo)
		{
			using (var dbHelper = AppUtils.CreateDbHelper())
			{
				// BillUtils fills stockInfo in place, and the same object is returned.
				BillUtils.GetStockPrintInfo(dbHelper, stockInfo);
				return stockInfo;
			}
		}

		protected override int GetBillType()
		{
			return 21;
		}

		///<summary>
		///根据所选的出入仓类型查询仓位
		///</summary>
		[WebMethod]
		public IHashObjectList StockInChangeQueryCargoSpace(HashObjectList detail, string ktypeid)
		{
			using (var dbHelper = AppUtils.CreateDbHelper())
			{
				IHashObject cargoInfo = new HashObject();
				// An empty ktypeid clears the cargo space to id 0 and an empty name instead of
				// running a query.
				if (string.IsNullOrEmpty(ktypeid))
				{
					cargoInfo["cargoid"] = 0;
					cargoInfo["fullname"] = "";
				}
				else
				{
					cargoInfo = BillUtils.QueryCagoInfo(dbHelper, ktypeid);
				}
				// Null rows are skipped; every other row gets the same inbound cargo id and name,
				// defaulting to 0 and "" when the query result lacks them.
				foreach (var item in detail)
				{
					if (item != null)
					{
						item["incargoid"] = cargoInfo.GetValue("cargoid", 0);
						item["cargofullnamein"] = cargoInfo.GetValue("fullname", "");
					}
				}
				// The detail list is modified in place and returned.
				return detail;
			}
		}

		[NeedSyncProxy, WebMethod]
		public IHashObject GetRowInCargoSpace(string ktypeid)
		{
			using (var dbHelper = AppUtils.CreateDbHelper())
			{
				return BillUtils.QueryCagoInfo(dbHelper, ktypeid);
			}

		}
	}


}
