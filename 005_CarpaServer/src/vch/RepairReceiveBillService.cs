/*
 * Server-side code for three goods bills and for validating and saving one repair bill.
 * RepairReceiveBillService, PriceQueryBillService and PriceProtectBillService each fill page
 * Context flags in Initialize after base.Initialize, and each returns its own helper from
 * CreateBillHelper. The helpers build a new bill by copying base-account currency fields into a
 * fresh goods bill, load a bill index together with its details, and pass saving to a Pass class.
 * PassWxSelf checks the bill header, then the out grid (Details) and the in grid (Details2). It
 * also computes totals, writes detail rows with stored procedures, and in Auditing updates the
 * state of the linked item using the money total that CheckOutDetails set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Security;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
	/// <summary>
	/// Every 165 in this class and its helper (authority, new bill, attachment check) must stay
	/// consistent when one of them changes.
	/// </summary>
	[NeedLogin]
	public class RepairReceiveBillService : GoodsBillService
	{
		/// <summary>
		/// base.Initialize runs first because later lines read DefaultRowCount and btnCloseVisible,
		/// and this method does not set either of them.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			Context["VaildataSave"] = Limit.LIMIT_WX_ENGAGE_BILL_VCHPASS;
			Context["LoadAuditBill"] = Limit.LIMIT_WX_ENGAGE_BILL_LOAD;
			// Lowers the inherited row count by one, so 10 becomes 9; Convert.ToInt32 of a null
			// value gives 0, which would store -1.
			Context["DefaultRowCount"] = Convert.ToInt32(Context["DefaultRowCount"]) - 1;
			//加载维修模式
			Context["RepairMode"] = RepairBillUtils.GetRepairMode();
			//加载保修
			Context["BaoXiu"] = RepairBillUtils.GetBaoXiu();
			//加载状态
			Context["State"] = RepairBillUtils.GetState();
			// Administrators always get the upload flag; other users get whatever
			// LIMIT_BILL_UPLOADFILES holds.
			Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
			// Column visibility for this operator comes from CanShow, which is called with each
			// column name.
			OperatorBillAuthority operatorBillAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(165));
			Context["expenseVisible"] = operatorBillAuthority.CanShow("expense");
			Context["commentVisible"] = operatorBillAuthority.CanShow("comment");            
			// Copies btnCloseVisible; Convert.ToBoolean turns a null value into false.
			Context["stateVisible"] = Convert.ToBoolean(Context["btnCloseVisible"]);
		}

		protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			return new RepairReceiveBillHelper(dbHelper);
		}

		/// <summary>
		/// Opens its own DbHelper and builds the result inside the using block, so the helper is
		/// disposed only after the query returns.
		/// </summary>
		[WebMethod]
		[NeedSyncProxy]
		public IHashObject GetErrDes(IHashObject filterStr)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				RepairReceiveBillHelper helper = new RepairReceiveBillHelper(dbHelper);
				return helper.GetErrDes(filterStr);
			}
		}

		[NeedSyncProxy]
		[WebMethod]
		public IHashObject GetEtype(IHashObject filterStr)
		{
			// Needs no DbHelper; it sends "1" and the client's FilterStr value to
			// BillUtils.QueryBaseInfo.
			return BillUtils.QueryBaseInfo("1", Convert.ToString(filterStr["FilterStr"]));
		}
	}

	public class RepairReceiveBillHelper : GoodsBillHelper
	{
		public RepairReceiveBillHelper(DbHelper dbHelper)
			: base(dbHelper)
		{
		}

		#region 新建单据

		IHashObject GetSysBaseAccountCurrency()
		{
			var hash = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
			return hash;
		}

		/// <summary>
		/// The currency hash is loaded first and then copied into the new goods bill hash, which is
		/// what the caller receives.
		/// </summary>
		public override IHashObject NewBill()
		{
			IHashObject cur = GetSysBaseAccountCurrency();
			IHashObject hash = BillUtils.NewGoodsBill(dbHelper, 165);
			cur.CopyTo(hash);
			return hash;
		}
		#endregion

		#region 加载单据
		/// <summary>
		/// Returns null when no index row exists, skipping the attachment flag and the detail load;
		/// otherwise the details are added to the same index hash.
		/// </summary>
		public override IHashObject LoadBill(int billnumberId)
		{
			IHashObject index = RepairBillUtils.LoadRepairBillIndex(dbHelper, billnumberId);

			if (index == null)
			{
				return null;
			}
			index["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 165);

			RepairBillUtils.LoadReceiveCallBillDetail(dbHelper, index);

			return index;
		}
		#endregion
		#region bill save
		/// <summary>
		/// Saving is done entirely by PassWxJieJian; this helper adds no checks of its own.
		/// </summary>
		public override IHashObjectList SaveBill(IHashObject bill)
		{
			PassWxJieJian vch = new PassWxJieJian();
			return vch.Pass(bill);
		}
		#endregion
		#region other method
		public IHashObject GetErrDes(IHashObject filterStr)
		{
			return RepairBillUtils.GetErrDes(dbHelper, filterStr);
		}
		#endregion
	}

	[NeedLogin]
	public class PriceQueryBillService : GoodsBillService
	{
		public override void Initialize()
		{
			base.Initialize();

			OperatorBillAuthority operatorBillAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(185));
			Context["qtyVisible"] = operatorBillAuthority.CanShow("qty");
			Context["priceVisible"] = operatorBillAuthority.CanShow("price");
			Context["totalVisible"] = operatorBillAuthority.CanShow("total");
			// The (bool) casts need the base to have stored real booleans under taxgridtype and
			// discountgridtype; a column shows only when the grid type flag and CanShow are both
			// true.
			Context["taxVisible"] = (bool)Context["taxgridtype"] && operatorBillAuthority.CanShow("tax");
			Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && operatorBillAuthority.CanShow("taxprice");
			Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && operatorBillAuthority.CanShow("taxtotal");
			Context["discountVisible"] = (bool)Context["discountgridtype"] && operatorBillAuthority.CanShow("discount");
			Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && operatorBillAuthority.CanShow("discountprice");
			Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && operatorBillAuthority.CanShow("discounttotal");
			Context["reachqtyVisible"] = operatorBillAuthority.CanShow("reachqty");
			Context["baseVisible"] = operatorBillAuthority.CanShow("base");
			Context["hisSaleOrder"] = Limit.LIMIT_QP_HISSALEORDER;
			Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
			Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;
			Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
			Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
			Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
			// True only when LIMIT_QP_PRICEADJUST is set and GridReadOnly is "0"; a read-only grid
			// ("1") always turns price adjustment off.
			Context["priceadjust"] =
				(Limit.LIMIT_QP_PRICEADJUST &&
				 (Context["GridReadOnly"].ToString() == "0")) ? true : false;
			Context["showBarPrint"] = Limit.LIMIT_QP_BARCODEPRINT;

            Context["buyPriceAnsys"] = Limit.LIMIT_QP_BUYPRICEANALSIS;
            Context["hisSaleInfo"] = Limit.LIMIT_QP_HISSALECIRCS;

			Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
		}

		protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			return new PriceQueryBillHelper(dbHelper);
		}

		/// <summary>
		/// Opens its own DbHelper and loads the order with the same LoadBill the helper path uses,
		/// so both return the same shape.
		/// </summary>
		[WebMethod]
		public IHashObject LoadOrderBill(int orderBillnumberId)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				PriceQueryBillHelper helper = new PriceQueryBillHelper(dbHelper);
				return helper.LoadBill(orderBillnumberId);
			}
		}
	}

	public class PriceQueryBillHelper : GoodsBillHelper
	{
		public PriceQueryBillHelper(DbHelper dbHelper)
			: base(dbHelper)
		{
		}

		#region 新建单据

		IHashObject GetSysBaseAccountCurrency()
		{
			var hash = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
			return hash;
		}

		public override IHashObject NewBill()
		{
			IHashObject cur = GetSysBaseAccountCurrency();
			IHashObject hash = BillUtils.NewGoodsBill(dbHelper, 185);
			cur.CopyTo(hash);
			return hash;
		}
		#endregion
		#region 保存单据
		public override IHashObjectList SaveBill(IHashObject bill)
		{
			PassVchAskPriceBill vch = new PassVchAskPriceBill();
			return vch.Pass(bill);
		}
		#endregion
		#region 加载单据

		/// <summary>
		/// Steps are: index, usage and attachment flags, response details, cost masking, then
		/// custom data; the masking step reads index["details"], which the details call fills.
		/// </summary>
		public override IHashObject LoadBill(int billnumberId)
		{
			IHashObject index = BillUtils.LoadBillIndex(dbHelper, billnumberId);

			if (index == null)
			{
				return null;
			}
			// Both flag lookups pass the id as a string.
			index["isUsing"] = BillUtils.BillIsUsing(billnumberId.ToString());
			index["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 185);
			BillUtils.LoadPriceQueryResponseBillDetails(dbHelper, index, "AskPriceBill", "7");
			//如果没有成本查看权限
			if (!Limit.LIMIT_CHECKCOSTPRICE)
			{
				// Without cost permission, nocostlimit is set on the header and then on each
				// detail row; the cast requires details to be a HashObjectList.
				index["nocostlimit"] = true;
				HashObjectList details = (HashObjectList)index["details"];
				for (int i = 0; i < details.Count; i++)
				{
					details[i]["nocostlimit"] = true;
				}
			}
			//加载自定义项内容
			BillUtils.GetCustomData(dbHelper, index);
			// Custom fields are loaded for the header and then for the details, after all other
			// fields are in place.
			BillUtils.GetCustomDataDetails(dbHelper, index);
			return index;
		}
		#endregion
	}

	#region PriceProtectBillService

	[NeedLogin]
	public class PriceProtectBillService : GoodsBillService
	{
		public override void Initialize()
		{
			base.Initialize();

			Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_PRICEPROTECT_VCHTYPE;
			Context["VaildataSave"] = Limit.LIMIT_PRICEPROTECT_VCHPASS;

			// BalanceProcess is true only when GridReadOnly is exactly "1"; any other value gives
			// false.
			Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
			Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
		}

		protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			return new PriceProtectBillHelper(dbHelper);
		}

		/// <summary>
		/// Each web method in this class opens and disposes its own DbHelper around a single
		/// BillUtils call.
		/// </summary>
		[WebMethod]
		public IHashObject GetPriceProtectPrice(HashObject param)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				return BillUtils.GetPriceProtectPrice(dbHelper, param);
			}
		}

		[WebMethod]
		[NeedSyncProxy]
		public IHashObject BtypePriceProtectTotal(HashObject param)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				return BillUtils.BtypePriceProtectTotal(dbHelper, param);
			}
		}

		[WebMethod]
		public IHashObject GetSerial(HashObject param)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				return BillUtils.PriceProtectSerialSearch(dbHelper, param);
			}
		}
		[WebMethod]
		[NeedSyncProxy]
		public bool IfValidateAccount() 
		{
			// Reads a SysData flag and does not touch the database.
			return SysData.IfValidateAccount;
		}
	}

	public class PriceProtectBillHelper : GoodsBillHelper
	{
		public PriceProtectBillHelper(DbHelper dbHelper)
			: base(dbHelper)
		{
		}

		#region 新建单据

		IHashObject GetSysBaseAccountCurrency()
		{
			var hash = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
			return hash;
		}

		public override IHashObject NewBill()
		{
			IHashObject cur = GetSysBaseAccountCurrency();
			IHashObject hash = BillUtils.NewGoodsBill(dbHelper, 149);
			cur.CopyTo(hash);
			return hash;
		}
		#endregion
		#region 加载单据
		/// <summary>
		/// Returns null when the index is missing; otherwise the attachment flag for 149 and the
		/// details are added to the same hash.
		/// </summary>
		public override IHashObject LoadBill(int billnumberId)
		{
			IHashObject index = BillUtils.LoadPriceProtectBillIndex(dbHelper, billnumberId);

			if (index == null)
			{
				return null;
			}
			index["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 149);
			BillUtils.LoadPriceProtectBillDetails(dbHelper, index);
			return index;
		}
		#endregion
		
		#region bill save
		public override IHashObjectList SaveBill(IHashObject bill)
		{
			PassOchPriceProtect vch = new PassOchPriceProtect();
			return vch.Pass(bill);
		}
		#endregion
	}
	#endregion
	#region Pass
	/// <summary>
	/// Validates and saves a two-grid bill: Details rows are written with InOrOut "O" and Details2
	/// rows with "I".
	/// </summary>
	public class PassWxSelf : PassVch
	{
		protected override Bill Convert2Class(IHashObject hashBill)
		{
			// The double-grid conversion is what fills both Details and Details2, which every
			// check and save below reads.
			return PassVch_Helper.Convert2ClassDoubleGrid(hashBill);
		}

		protected override void CheckBillIndex()
		{
			// Runs the base checks first, then the warehouse named "3".
			base.CheckBillIndex();
			utils.CheckKType("3", false);
			//check pType
			string sql = @"SELECT TOP 1 IfSerial FROM PType WHERE TypeID=@ptypeid AND SonNum=0 AND Deleted=0 AND TypeID<>'00000'
                AND TypeID IN (SELECT TypeID FROM F_GetManDetailPType(@etypeid))";
			dbHelper.AddParameter("@ptypeid", bill.pTypeId);
			dbHelper.AddParameter("etypeid", UserInfo.UserID);
			// The product must be a leaf (SonNum=0), not deleted, not '00000', and inside the
			// user's managed product set; its IfSerial value is kept for the serial check.
			IHashObject hash = dbHelper.SelectFirstRow(sql);
			VchUtils.CheckError(hash == null, "待维修商品 [{0}] 不是一个有效的商品，或该商品不在您的管辖范围内！", bill.pFullName);
			//储存序列号是否必填的功能开关
			string ifSerial = (string)hash["ifserial"];
			//检查维修人
			if (bill.wxManID != string.Empty)
			{
				// Two checks are made: the employee must be in the user's managed set (excluding
				// '00001'), and must also be a leaf, non-deleted Employee row.
				sql = @"SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";
				dbHelper.AddParameter("@typeid", bill.wxManID);
				dbHelper.AddParameter("@etypeid", UserInfo.UserID);
				hash = dbHelper.SelectFirstRow(sql);
				VchUtils.CheckError(hash == null, "维修人 [ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", bill.wxManFullname);

				sql = @"SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
				dbHelper.AddParameter("@typeid", bill.wxManID);
				hash = dbHelper.SelectFirstRow(sql);
				VchUtils.CheckError(hash == null, "[ {0} ] 不是一个有效的内部职员！", bill.wxManFullname);
			}
			//检查商品在那品库中的数量
			if (bill.flag == 1)
			{
				// Only when flag is 1, the product must have a wx_GoodsStocks row with Qty of at
				// least 1 in warehouse ktypeid3.
				sql = @"SELECT TOP 1 1 FROM wx_GoodsStocks WHERE PTypeID=@PTypeID AND KTypeID=@KTypeID AND Qty>=1";
				dbHelper.AddParameter("@PTypeID", bill.pTypeId);
				dbHelper.AddParameter("@KTypeID", bill.ktypeid3);
				var rst = dbHelper.SelectFirstRow(sql);
				VchUtils.CheckError(rst == null, "待维修商品 [{0}] 在维修品库 [{1}] 中的数量小于 1，请确认后重试！", bill.pFullName, bill.kfullname3);
			}

			// The out warehouse and the in warehouse are checked with different second arguments.
			utils.CheckKType("out", false);
			utils.CheckKType("in", true);
			// Each grid's warehouse must be set exactly when that grid has rows. For example, an
			// empty Details with ktypeidout set fails, and two Details rows with ktypeidout empty
			// also fail.
			VchUtils.CheckError(bill.Details.Count == 0 && !string.IsNullOrEmpty(bill.ktypeidout), "因为单据出库表格中没有数据，出库仓库必须为空，请确认后重试！");
			VchUtils.CheckError(bill.Details.Count != 0 && string.IsNullOrEmpty(bill.ktypeidout), "因为单据出库表格中选择了商品，出库仓库不能为空，请确认后重试！");
			VchUtils.CheckError(bill.Details2.Count == 0 && !string.IsNullOrEmpty(bill.ktypeidin), "因为单据入库表格中没有数据，入库仓库必须为空，请确认后重试！");
			VchUtils.CheckError(bill.Details2.Count != 0 && string.IsNullOrEmpty(bill.ktypeidin), "因为单据入库表格中选择了商品，入库仓库不能为空，请确认后重试！");
			// The linked-bill check and the serial check run last, after all warehouse rules.
			CheckJieJianState();
			//保存前序列号检查
			CheckBillIndexSerial(ifSerial);
		}
		//保存前序列号检查
		private void CheckBillIndexSerial(string ifSerial)
		{
			//序列号强制录入功能是否开启
			if (paramBase.serialConfig)
			{
				//草稿保存时序列号是否必填
				VchUtils.CheckError(ifSerial == "1" && (bill.flag == 1 || bill.flag == 0 && paramBase.draftsaveneedserial) && bill.serial == string.Empty, "待维修商品 [{0}] 采用了序列号强制管理，请您输入序列号！", bill.pFullName);
				//是否有管理序列号选项（使用序列号管理）
				VchUtils.CheckError(ifSerial != "1" && paramBase.sysmngserial && bill.serial != string.Empty, "待维修商品 [{0}] 没有采用序列号强制管理，不能录入序列号，请确认后重试！", bill.pFullName);
			}
		}

		//检查接件单状态
		private void CheckJieJianState()
		{
			// A jieJianBillNumberID of -1 skips both queries. Otherwise the index row must be
			// BillType 165, not a draft, IfCheck 't' and RedWord 0. The item row must match
			// pTypeId and jieJianID, with RepairMode 0 or 1 and State 0, 2 or 4.
			if (bill.jieJianBillNumberID != -1)
			{
				string sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@JieJianBillNumberID AND BillType=165 AND Draft=0 AND IfCheck='t' AND RedWord=0";
				dbHelper.AddParameter("@JieJianBillNumberID", bill.jieJianBillNumberID);
				IHashObject hash = dbHelper.SelectFirstRow(sql);
				VchUtils.CheckError(hash == null, "调入的接件单无效，请确认后重试！");
				sql = @"SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND RepairMode IN (0,1) AND State IN (0,2,4)";
				dbHelper.AddParameter("@JieJianBillNumberID", bill.jieJianBillNumberID);
				dbHelper.AddParameter("@PTypeID", bill.pTypeId);
				dbHelper.AddParameter("@ID", bill.jieJianID);
				hash = dbHelper.SelectFirstRow(sql);
				VchUtils.CheckError(hash == null, "调入的接件单商品 [{0}] 无效，要求其维修方式为“空”或“维修”，并且当前状态为“待修理”、“维修完成”或“已送修返回”！",bill.pFullName);
			}
		}

		/// <summary>
		/// After the base audit, the seed is saved only when BillCodeCreateTime is "2" and flag is
		/// 1.
		/// </summary>
		protected override void Auditing()
		{
			base.Auditing();
			if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
			{
				//这里自生成编号这个功能需要特殊处理，主要是因为维修单据之间有互相跳转的关联关系，跳转后原始单据会修改从而再次保存会提示被已编辑过需要审核进而报错。
				utils.SaveSeed();
			}
			// Sets the linked item to state 2 and passes bill.Ext.totalMoney, which
			// CheckOutDetails computed, along with this bill's table name and number.
			int proc_state = 2;//已领件
			utils.UpdateJieJianPTypeState(bill.jieJianBillNumberID, bill.pTypeId, bill.jieJianID, proc_state, bill.Ext.totalMoney, "wx_Bill_Self", bill.billnumberid,"");
		}

		/// <summary>
		/// Calls the procedure once per row. Out rows carry price, total, cost and batch fields; in
		/// rows carry only quantity, serial and a fixed wxProperty of 1.
		/// </summary>
		protected override void BillDetailSave()
		{
			foreach (Detail detail in bill.Details)
			{
				try
				{
					dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
					dbHelper.AddParameter("@InOrOut", "O");
					dbHelper.AddParameter("@PTypeID", detail.typeid);
					dbHelper.AddParameter("@Qty", detail.qty);
					dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
					dbHelper.AddParameter("@Price", detail.price);
					dbHelper.AddParameter("@Total", detail.total);
					dbHelper.AddParameter("@Comment", detail.Comment);
					dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
					dbHelper.AddParameter("@wxProperty", detail.wxProperty);
					dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
					// Input cost is sent only when flag is 1; otherwise it is 0.
					dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0.00M);

					dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
					dbHelper.AddParameter("@ProduceDate", detail.producedate);
					dbHelper.AddParameter("@ValidDate", detail.validdate);
					dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
					dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
					dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
					dbHelper.AddParameter("@STypeID", bill.stypeid);
					
					dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSelfBill");
				}
				catch (Exception exc)
				{
					// A failing row is passed to CheckSystemExceptionError with the out-grid
					// message; in rows use the in-grid message.
					utils.CheckSystemExceptionError(true, exc, "创建单据出库明细失败，请确认后重试！");
				}
			}

			foreach (Detail detail in bill.Details2)
			{
				try
				{
					dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
					dbHelper.AddParameter("@InOrOut", "I");
					dbHelper.AddParameter("@PTypeID", detail.typeid);
					dbHelper.AddParameter("@Qty", detail.qty);
					dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
					dbHelper.AddParameter("@Comment", detail.Comment);
					dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
					dbHelper.AddParameter("@wxProperty", 1);
					dbHelper.AddParameter("@OutFactoryDate", bill.billdate);

					dbHelper.AddParameter("@STypeID", bill.stypeid);					

					dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSelfBill");
				}
				catch (Exception exc)
				{
					utils.CheckSystemExceptionError(true, exc, "创建单据入库明细失败，请确认后重试！");
				}
			}

			//附件操作记录流水
			if (bill.billguid != "")
			{
				// When a bill GUID is present, attachment log rows and attachment rows saved under
				// that GUID are linked to this bill number.
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid.ToString());
				dbHelper.AddParameter("@BillGuid", bill.billguid);
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
			}
		}

		/// <summary>
		/// Batch form of BillDetailSave: one DataTable per grid and one procedure call per grid.
		/// </summary>
		protected override void BillDetailSaveDT()
		{
			// Values are written in array order through the i cursor, so a new column must be
			// added both here and at the same position in both row builders.
			string[] columns = new string[] {"BillNumberID","InOrOut","PTypeID ","Qty" ,"intIsUnit2","Price" ,"Total" ,"Comment" ,"Serial" ,"wxProperty" ,"OutFactoryDate" ,
            "InputCostPrice" ,"GoodsNumber" ,"ProduceDate","ValidDate","GoodsBTypeID" ,"GoodsCostPrice" ,"HandZeroCost" ,"STypeID","itemid","iscombined","nqty","unitrate","cargoid"};
			// Columns are added by name only, so they use DataTable's default string type, and
			// each value is converted when it is assigned.
			DataTable dt = new DataTable();
			int i = 0;
			for (; i < columns.Length; i++)
			{
				dt.Columns.Add(columns[i]);
			}

			foreach (Detail detail in bill.Details)
			{
				DataRow dr = dt.NewRow();
				i = 0;
				dr[columns[i++]] = bill.billnumberid;
				dr[columns[i++]] = "O";
				dr[columns[i++]] = detail.typeid;
				dr[columns[i++]] = detail.qty;
				dr[columns[i++]] = detail.isunittwo;
				dr[columns[i++]] = detail.price;
				dr[columns[i++]] = detail.total;
				dr[columns[i++]] = detail.Comment;
				dr[columns[i++]] =  utils.CheckSerialStr(detail);
				dr[columns[i++]] = detail.wxProperty;
				dr[columns[i++]] = bill.billdate;
				// As in the per-row path, cost goes in only when flag is 1.
				dr[columns[i++]] = bill.flag == 1 ? detail.inputcostprice : 0.00M;

				dr[columns[i++]] = detail.goodsnumber;
				dr[columns[i++]] = detail.producedate;
				dr[columns[i++]] = detail.validdate;
				dr[columns[i++]] = detail.goodsbtypeid;
				dr[columns[i++]] = detail.goodsnumberprice;
				dr[columns[i++]] = detail.handzerocost;
				dr[columns[i++]] = bill.stypeid;

				dr[columns[i++]] = detail.ItemId;
				dr[columns[i++]] = detail.IsCombined;
				dr[columns[i++]] = detail.NQty;
				dr[columns[i++]] = detail.UnitRate;
				dr[columns[i++]] = detail.CargoId;
				dt.Rows.Add(dr);
			}
			// The procedure is called even when Details is empty; in that case it receives a
			// zero-row table.
			try
			{
				dbHelper.AddParameter("@details", dt);
				dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSelfBillDT");
			}
			catch (Exception exc)
			{
				utils.CheckSystemExceptionError(true, exc, "创建单据出库明细失败，请确认后重试！");
			}


			// Clear removes the out rows but keeps the columns, so the in rows reuse the same
			// schema.
			dt.Clear();
			foreach (Detail detail in bill.Details2)
			{
				DataRow dr = dt.NewRow();
				i = 0;
				dr[columns[i++]] = bill.billnumberid;
				dr[columns[i++]] = "I";
				dr[columns[i++]] = detail.typeid;
				dr[columns[i++]] = detail.qty;
				dr[columns[i++]] = detail.isunittwo;
				// In rows fill price, total, cost, dates, batch supplier and batch cost with 0 or
				// "", and set wxProperty to 1, matching the per-row path.
				dr[columns[i++]] = 0;
				dr[columns[i++]] = 0;
				dr[columns[i++]] = detail.Comment;
				dr[columns[i++]] = utils.CheckSerialStr(detail);
				dr[columns[i++]] = 1;
				dr[columns[i++]] = bill.billdate;
				dr[columns[i++]] = 0;
				dr[columns[i++]] = detail.goodsnumber;
				dr[columns[i++]] = "";
				dr[columns[i++]] = "";
				dr[columns[i++]] = "";
				dr[columns[i++]] = 0;
				dr[columns[i++]] = 0;
				dr[columns[i++]] = bill.stypeid;
				dr[columns[i++]] = detail.ItemId;
				dr[columns[i++]] = detail.IsCombined;
				dr[columns[i++]] = detail.NQty;
				dr[columns[i++]] = detail.UnitRate;
				dr[columns[i++]] = detail.CargoId;
				dt.Rows.Add(dr);
			}
			try
			{
				dbHelper.AddParameter("@details", dt);
				dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSelfBillDT");
			}
			catch (Exception exc)
			{
				utils.CheckSystemExceptionError(true, exc, "创建单据入库明细失败，请确认后重试！");
			}
			
			//附件操作记录流水
			if (bill.billguid != "")
			{
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid.ToString());
				dbHelper.AddParameter("@BillGuid", bill.billguid);
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
			}
		}
		/// <summary>
		/// Order matters: CheckOutDetails assigns bill.Ext.totalQty, and CheckInDetails adds to it,
		/// so reversing the calls would drop the out quantity.
		/// </summary>
		protected override void CheckDetails()
		{
			CheckOutDetails("出库表格", 0);
			CheckInDetails("入库表格", bill.Details.Count);
		}

		private void CheckOutDetails(string tableName, int checkStartIndex)
		{
			utils.TableName = tableName;

			decimal totalQty = 0;
			decimal tototalMoney = 0;

            // The first two flags are the goods-number setting and the free-item setting.
            bool[] check = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
			for (int index = 0; index < bill.Details.Count; index++)
			{
				Detail detail = bill.Details[index];
                // The third flag is set per row: true only when this row's wxProperty is 0.
                check[2] = detail.wxProperty == 0;
				// A row uses its own warehouse when it has one, and otherwise falls back to the
				// bill's out warehouse.
				utils.CheckDetailNewCol(detail, check,
					string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid);

				utils.CheckDetailsPType(detail);

				utils.CheckQty(detail);

				utils.CheckGridZeroInputLimit(detail);

				utils.CheckSeriaDetails(detail, false, false);
				// The goods-number check applies only to rows with wxProperty 0.
				if(detail.wxProperty == 0)
				utils.CheckGoodNumber(detail, false);

				// When costing is "3", a wxProperty 1 row must keep goodsnumberprice at -1,
				// meaning no batch is chosen.
				VchUtils.CheckError(detail.wxProperty == 1 && paramBase.costing == "3"
					&& detail.goodsnumberprice != -1.00M, "单据出库表格第{0}行商品【{1}】，维修属性选择的是“维修商品”，不能选择批次，请确认后重试！", detail.__rowIndex + 1, detail.fullname);

				// Only rows after bill.checkindex get the zero-stock confirmation; with checkindex
				// 1, rows 0 and 1 are skipped.
				if (bill.checkindex < index)
				{
					string gridStockZero = utils.CheckGridZero(detail);

					VchUtils.CheckBillConfirm(gridStockZero != string.Empty, index, "单据出库表格第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, gridStockZero);
				}

				totalQty += Convert.ToDecimal(detail.qty);
				tototalMoney += Convert.ToDecimal(detail.total);
			}
			// Out quantity is stored as a negative number, and money is the out total plus
			// wxTotal. For example, qty 3, total 100 and wxTotal 50 give totalQty -3 and
			// totalMoney 150, and ntotalmoney is also 150.
			bill.Ext.totalQty = -totalQty;//IN + OUT
            bill.Ext.totalMoney = tototalMoney + bill.wxTotal;
			bill.ntotalmoney = bill.Ext.totalMoney;
		}

		private void CheckInDetails(string tableName, int checkStartIndex)
		{
			utils.TableName = tableName;

			decimal totalQty = 0;

			// In rows are checked with the third flag false, and their serials with true, unlike
			// out rows.
			bool[] check = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };
			for (int index = 0; index < bill.Details2.Count; index++)
			{
				Detail detail = bill.Details2[index];
                utils.CheckDetailNewCol(detail, check,
                         string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidin : detail.ktypeid);
				utils.CheckDetailsPType(detail);

				utils.CheckQty(detail);

				utils.CheckSeriaDetails(detail, true, false);

				totalQty += Convert.ToDecimal(detail.qty);
			}

			// Adds the in quantity to the out result; continuing the example, in qty 2 changes -3
			// to -1. In rows add nothing to the money total.
			bill.Ext.totalQty += totalQty;// IN + OUT
		}

		protected override string AutoCreateComment()
		{
			// The automatic comment is built from the dealer name, the product name and the
			// employee name, in that order.
			return string.Format("对【{0}】的【{1}】维修：{2}", bill.dealbname, bill.pFullName, bill.efullname);
		}
		#endregion
	}
}
