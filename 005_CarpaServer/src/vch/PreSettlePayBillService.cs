/*
 * Serves the prepayment bill page for bill type 190. Initialize sets column and upload visibility
 * from the operator's rights for that bill type. CreateBillHelper supplies PreSettlePreBillHelper,
 * which builds new bills and can prefill them from page parameters. It also loads saved bills and
 * hands saving to PassAchPreBill. The web methods pass AR/AP balance lookups through to StatUtils.
 */
namespace CarpaServer.Vch
{
	using System;
	using System.Data;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;

	[NeedLogin]
	public class PreSettlePayBillService : MoneyBillService
	{
		public override void Initialize()
		{
			base.Initialize();
			CarpaServer.Service.OperatorBillAuthority bat = null;
			Context["LoadAuditBill"] = Limit.PREPAY_VCHTYPE;
			Context["VaildataSave"] = Limit.PREPAY_VCHTYPE_VCHPASS;
			bool bufvisible = Limit.LIMIT_BILL_UPLOADFILES;
			// Admins always see the upload control, whatever LIMIT_BILL_UPLOADFILES allows.
			if (UserInfo.IsAdmin)
				bufvisible = true;
			Context["BillUpFileVisible"] = bufvisible;
			// Column rights are read per operator for bill type 190. The total column also needs
			// foreign-currency mode.
			bat = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(190));
			Context["totalVisible"] = bat.CanShow("total") && SysData.IsForeignCurrency;
			Context["ntotalVisible"] = bat.CanShow("ntotal");
			Context["baseVisible"] = bat.CanShow("base");
		}

		/// <summary>
		/// 创建票据辅助类
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <returns></returns>
		protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			return new PreSettlePreBillHelper(dbHelper, PageParams);
		}
		/// <summary>
		/// 根据往来单位编码、部门编码获取往来单位的应收应付信息
		/// </summary>
		/// <param name="btypeid"></param>
		/// <param name="stypeid"></param>
		/// <returns></returns>
		[WebMethod, NeedSyncProxy]
		public IHashObject GetBtypeArApTotal(string btypeid,string stypeid)
		{
			// The third argument is passed as an empty string.
			return CarpaServer.Stat.StatUtils.GetBtypeArApTotal(btypeid,stypeid,"");
		}
		/// <summary>
		/// 获取往来单位应收应付款信息--根据币种
		/// </summary>
		/// <param name="btypeid"></param>
		/// <param name="stypeid"></param>
		/// <param name="cid"></param>
		/// <returns></returns>
		[WebMethod, NeedSyncProxy]
		public IHashObject GetBtypeArApTotalByCID(string btypeid, string stypeid,string cid)
		{
			return CarpaServer.Stat.StatUtils.GetBtypeArApTotalByCID(btypeid, stypeid,cid);
		}
		/// <summary>
		/// 跟踪单据获取往来单位应收应付款信息--根据币种
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		[WebMethod, NeedSyncProxy]
		public IHashObject GetArApFromBType(IHashObject param)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				return CarpaServer.Stat.StatUtils.GetArApFromBtype(dbHelper, param);
			}
		}
		/// <summary>
		/// 获取往来单位应收应付款信息--根据币种--不含科目
		/// 含科目可以用GetArApFromBType
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		[WebMethod, NeedSyncProxy]
		public decimal GetBtypeArApByCID(IHashObject param)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				return CarpaServer.Stat.StatUtils.GetBtypeArApByCID(dbHelper, param);
			}
		}
		/// <summary>
		/// 是否有账户设置
		/// </summary>
		/// <returns></returns>
		[WebMethod, NeedSyncProxy]
		public bool IfValidateAccount()
		{
			return SysData.IfValidateAccount;
		}
	}
	
	public class PreSettlePreBillHelper : MoneyBillHelper
	{
		/// <summary>
		/// Holds the page parameters that NewBill uses to prefill a generated bill.
		/// </summary>
		IHashObject queryparams = null;
		public PreSettlePreBillHelper(DbHelper dbHelper,IHashObject pageparams)
			: base(dbHelper)
		{
			queryparams = pageparams;
		}
		/// <summary>
		/// 获取系统基本账户币种
		/// </summary>
		/// <returns></returns>
		private IHashObject GetSysBaseAccountCurrency()
		{
			IHashObject obj = CarpaServer.AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
			return obj;
		}
		/// <summary>
		/// 获取币种转换值
		/// </summary>
		/// <param name="cid"></param>
		/// <returns></returns>
		private IHashObject GetAccountCurrencyByCID(int cid)
		{
			IHashObject obj = CarpaServer.AC.VoucherBillUtils.GetAccountCurrencyByCID(dbHelper, cid);
			return obj;
		}
		
		public override IHashObject NewBill()
		{
			IHashObject obj = GetSysBaseAccountCurrency();
			IHashObject rcvObj = BillUtils.NewMoneyBill(dbHelper, 190);
			rcvObj["araptotal"] = "";
			rcvObj["ysyftotal"] = "";
			// Prefill runs only when the parameters hold something beyond a single "isini" key.
			// For example, {isini} alone falls to the else branch, which copies the system base
			// account currency onto the default bill.
			if (queryparams != null && queryparams.Count != 0 && !(queryparams.Count == 1 && queryparams.ContainsKey("isini")))
			{
				// isNew records whether etypeid, stypeid or billdate differ from the defaults. Any
				// such difference forces a fresh billcode, because the code is generated from the
				// bill's fields.
				bool isNew = false;
				if (rcvObj.GetValue<string>("etypeid", "") != queryparams.GetValue<string>("etypeid", ""))
				{
					isNew = true;
					rcvObj["etypeid"] = queryparams.GetValue<string>("etypeid", "");
					rcvObj["efullname"] = queryparams.GetValue<string>("efullname", "");
				}
				rcvObj["dtypeid"] = queryparams.GetValue<string>("dtypeid", "");
				rcvObj["dfullname"] = queryparams.GetValue<string>("dfullname", "");
				// A changed stypeid also reloads the default account through Web_GetAtype, using
				// that stypeid and the bill type. Only the first row is read, and with no rows
				// atypeid1 keeps its default.
				if (rcvObj.GetValue<string>("stypeid", "") != queryparams.GetValue<string>("stypeid", ""))
				{
					isNew = true;
					rcvObj["stypeid"] = queryparams.GetValue<string>("stypeid", "");
					rcvObj["sfullname"] = queryparams.GetValue<string>("sfullname", "");
					using (DbHelper dbh = AppUtils.CreateDbHelper())
					{
						int nRet = 0;
						dbh.AddParameter("stypeid", rcvObj["stypeid"]);
						dbh.AddParameter("billtypeid", rcvObj["billtype"]);
						DataTable dt = dbh.ExecuteProcedureAndReturnValue("Web_GetAtype", ref nRet);//生单时获取账户类型
						if (dt.Rows.Count > 0)
						{
							rcvObj["atypeid1"] = dt.Rows[0]["atypeid1"];
							rcvObj["atypeid1name"] = dt.Rows[0]["atypeid1name"];
						}
					}
				}
				rcvObj["dealbtypeid"] = queryparams.GetValue<string>("dealbtypeid", "");
				rcvObj["dealbname"] = queryparams.GetValue<string>("dealbname", "");
				rcvObj["btypeid"] = queryparams.GetValue<string>("btypeid", "");
				rcvObj["bfullname"] = queryparams.GetValue<string>("bfullname", "");
				rcvObj["comment"] = queryparams.GetValue<string>("comment", "");
				if (rcvObj.GetValue<DateTime>("billdate", DateTime.MinValue) != queryparams.GetValue<DateTime>("billdate", DateTime.MinValue))
				{
					isNew = true;
					rcvObj["billdate"] = queryparams.GetValue<string>("billdate", "");
				}
				// A new code is also generated when the default bill came without one.
				if (isNew || string.IsNullOrEmpty(rcvObj.GetValue<string>("billcode")))
					rcvObj["billcode"] = BillUtils.GetBillCode(dbHelper, rcvObj);   //新票据编号
				string btypeid = rcvObj["btypeid"].ToString();
				// The stypeid key is always checked, with UserInfo.StypeID used only when the key
				// is absent.
				string stypeid = rcvObj.ContainsKey("stypeid") ? rcvObj["stypeid"].ToString() : UserInfo.StypeID;
				// Balances are fetched only when both ids are present, and aptotal and yftotal are
				// formatted to two decimals. Otherwise araptotal and ysyftotal stay as the empty
				// strings set above.
				if (!string.IsNullOrEmpty(btypeid) && !string.IsNullOrEmpty(stypeid))
				{
					IHashObject btobj = CarpaServer.Stat.StatUtils.GetBtypeArApTotalByCID(btypeid, stypeid, queryparams.GetValue<string>("cid", ""));
					rcvObj["araptotal"] = AppUtils.FormatNumberZero(btobj["aptotal"],2);//取往来单位应付金额
					rcvObj["ysyftotal"] = AppUtils.FormatNumberZero(btobj["yftotal"],2);//取往来单位预付款
				}
				// The currency for cid is copied onto the bill, with 0 used when cid is missing.
				IHashObject convertObj = GetAccountCurrencyByCID(queryparams.GetValue<int>("cid", 0));//获取币种
				convertObj.CopyTo(rcvObj);
			}
			else
				obj.CopyTo(rcvObj);
			return rcvObj;
		}

		/// <summary>
		/// A missing bill index returns null. Otherwise the attachment flag for type 190 is set
		/// before the money-bill details are loaded with the "PreBill" mode.
		/// </summary>
		public override IHashObject LoadBill(int billnumberId)
		{
			IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
			if (bill == null)
				return null;
			bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 190);
			BillUtils.LoadMoneyBill(dbHelper, bill,"PreBill");
			return bill;
		}

		/// <summary>
		/// Saving goes entirely through PassAchPreBill.Pass, and its returned list is passed back
		/// unchanged.
		/// </summary>
		public override IHashObjectList SaveBill(IHashObject bill)
		{
			PassAchPreBill pass = new PassAchPreBill();
			return pass.Pass(bill);
		}
	}
}
