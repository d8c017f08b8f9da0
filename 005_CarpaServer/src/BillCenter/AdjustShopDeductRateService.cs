/*
 * Adjusts the deduct rate on existing bills and rewrites their accounts. Initialize places digit
 * settings, a default date range, a header data source (D1), a detail data source (D2) and a save
 * permission flag into Context. Save checks the permission and confirms that every header bill
 * still exists and is not red-reversed. It then, inside one transaction, runs SaveMaster, which
 * rewrites three account lines per bill through SetAccount, and SaveDetail, which calls
 * FZAdjustBill once per distinct dlyorder. Any exception rolls back and returns returndata -1 with
 * a message; success returns 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using CarpaServer.vch;
using System.Data.SqlClient;
using System.Collections;
using System.Transactions;


namespace CarpaServer.BillCenter
{
	public class AdjustShopDeductRateService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			AppUtils.GetDigits(Context);
			IHashObject startDataContext = new HashObject();
			// Default range runs from CheckMonthProcDate to the current date.
			startDataContext["begindate"] = AppUtils.CheckMonthProcDate();
			startDataContext["enddate"] = AppUtils.GetCruDate();
			Context["Data"] = startDataContext;
			Context["D1"] = new AdjustDataSource(PageParams);
			Context["D2"] = new AdjustDetailDataSource(PageParams);
			// The page uses this flag to enable saving. Save checks the same permission again
			// before writing anything.
			Context["saveEnabled"] = UserLimit.DXJSDZ_BC;
		}

		[WebMethod]
		[NeedSyncProxy]
		public IHashObject Save(IHashObject Params)
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				IHashObject resulthash = new HashObject();
				if (!UserLimit.DXJSDZ_BC)
				{
					resulthash["returndata"] = -1;
					resulthash["returnmessage"] = "没有保存权限，不能保存！";
					return resulthash;
				}
				// idx holds one row per bill header; detail holds the bills' detail rows.
				IList lstIdx = Params.GetValue<IList>("idx");
				IList lstDetail = Params.GetValue<IList>("detail");
				string Sql = "";
				string sVchcode = "";
				foreach (IHashObject IdxRowData in lstIdx)
				{
					sVchcode = IdxRowData.GetValue<string>("vchcode");
					// A bill passes only if its dlyndx row exists with redold and redword both
					// 'F'. A vchcode that fails to parse becomes 0.
					Sql = "select 1 from dlyndx where vchcode={0} and redold = 'F' and redword = 'F'";
					int checkVchcode;
					int.TryParse(sVchcode, out checkVchcode);
					Sql = string.Format(Sql, checkVchcode);
					// Failing any bill returns before the transaction starts, so nothing has been
					// written.
					if (db.SelectFirstRow(Sql) == null)
					{
						resulthash["returndata"] = -1;
						resulthash["returnmessage"] = "已有单据被红冲，不能保存！";
						return resulthash;
					}

					// 调整回扣变化检查
					decimal marketdiscounttotal1Old = new decimal(0);
					decimal taxtotalOld = new decimal(0);

					int vchcode = IdxRowData.GetValue<int>("vchcode");
					foreach (IHashObject DetailRowData in lstDetail)
					{
						if (vchcode != DetailRowData.GetValue<int>("vchcode"))
							continue;
						taxtotalOld += DetailRowData.GetValue<decimal>("taxtotal", 0);
						marketdiscounttotal1Old += DetailRowData.GetValue<decimal>("marketdiscounttotal1", 0);
					}
				}

				// The transaction starts only after every bill has passed the check.
				db.BeginTransaction();
				try
				{
					SaveMaster(db, lstIdx);
					SaveDetail(db, lstDetail);
				}
				catch (Exception ex)
				{
					// Also catches the errors SetAccount raises when an account row is missing, so
					// a partial adjustment is undone.
					db.RollbackTransaction();
					resulthash["returndata"] = -1;
					resulthash["returnmessage"] = string.Format("保存调整后账务数据失败，原因是“{0}”。", ex.Message);
					return resulthash;
				}

				db.CommitTransaction();
				resulthash["returndata"] = 0;
				return resulthash;
			}
		}

		/// <summary>
		/// Each bill writes three accounts. For example, atypetotal 113 and taxtotal 13 write 113,
		/// 100 and 13. Only the first account also updates receivables and payables.
		/// </summary>
		private void SaveMaster(DbHelper db, IList lstIdx)
		{

			// 调整账务
			foreach (IHashObject IdxRowData in lstIdx)
			{
				// 价款
				SetAccount(db, IdxRowData, "0000100005", IdxRowData.GetValue<decimal>("atypetotal"));
				// 销款
				SetAccount(db, IdxRowData, "0000300001", IdxRowData.GetValue<decimal>("atypetotal") - IdxRowData.GetValue<decimal>("taxtotal"));
				// 税金
				SetAccount(db, IdxRowData, "0000200004", IdxRowData.GetValue<decimal>("taxtotal"));
			}
		}

		private void SaveDetail(DbHelper db, IList lstDetail)
		{
			// Holds the dlyorders already sent, wrapped in commas so that "12" cannot match inside
			// "112". For example, ",5,12," does not contain ",2,".
			string LstOk = ",";
			foreach (IHashObject DetailRowData in lstDetail)
			{
				if (LstOk.IndexOf("," + DetailRowData.GetValue<string>("dlyorder") + ",") < 0)
				{
					db.AddParameter("DlyOrder", DetailRowData.GetValue<int>("dlyorder"));
					db.AddParameter("NewMarketDiscount", DetailRowData.GetValue<decimal>("marketdiscount1"));
					db.AddParameter("NewTax", DetailRowData.GetValue<decimal>("taxrate"));
					db.ExecuteNonQueryProcedure("FZAdjustBill");
					LstOk = LstOk + DetailRowData.GetValue<string>("dlyorder") + ",";
				}
			}
		}


		/// <summary>
		/// Reads the current total from dlya, sets it to ATotal, and adds the difference to the
		/// matching account of the bill's branch. For example, an old total of 100 and a new total
		/// of 113 add 13.
		/// </summary>
		private void SetAccount(DbHelper db, IHashObject IdxRowData, string ATypeId, decimal ATotal)
		{
			string sql = "";
			sql = string.Format("select total from dlya Where AtypeId='{1}' and VchCode={0}", IdxRowData.GetValue<int>("vchcode"), ATypeId);
			IHashObject tempRow = db.SelectFirstRow(sql);
			AppUtils.CheckError(tempRow == null, "未能找到原单据账务记录");
			decimal atypetotalVar = ATotal - tempRow.GetValue<decimal>("total");

			// 调整单据账务
			sql = string.Format("Update DlyA Set Total={2} Where AtypeId='{1}' and VchCode={0}", IdxRowData.GetValue<int>("vchcode"), ATypeId, ATotal);
			db.ExecuteScalerSQL(sql);

			// 调整科目
			sql = string.Format("Update Atype set total=total+{2} where Branchid=(Select BranchId From DlyNdx Where VchCode={0}) And TypeId='{1}'", IdxRowData.GetValue<int>("vchcode"), ATypeId, atypetotalVar);
			db.ExecuteScalerSQL(sql);

			// For the first account, the same difference moves the receivable or payable balance
			// of the bill's branch and unit in branchbtype.
			if (ATypeId == "0000100005")
			{
				// 调整往来
				sql = string.Format("select * from dlyndx where vchcode={0}", IdxRowData.GetValue<int>("vchcode"));
				IHashObject dlyRow = db.SelectFirstRow(sql);
				AppUtils.CheckError(dlyRow == null, "未能找到原单据记录");
				decimal ARTotal = new decimal(0);
				decimal APTotal = new decimal(0);
				sql = string.Format("select artotal from branchbtype where branchid='{0}' And btypeId='{1}'", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"));
				IHashObject rowARTotal = db.SelectFirstRow(sql);
				// A missing branchbtype row counts as 0 for both balances.
				ARTotal = rowARTotal == null ? new decimal(0) : rowARTotal.GetValue<decimal>("artotal", new decimal(0));
				sql = string.Format("select aptotal from branchbtype where branchid='{0}' And btypeId='{1}'", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"));
				IHashObject rowAPTotal = db.SelectFirstRow(sql);
				APTotal = rowAPTotal == null ? new decimal(0) : rowAPTotal.GetValue<decimal>("aptotal", new decimal(0));

				// The difference goes to AR when AR is nonzero. Otherwise it is subtracted from AP
				// when AP is nonzero, and added to AR when both are zero. For example, AR 0, AP 50
				// and a difference of 13 give AP 37.
				if (ARTotal != new decimal(0))
					ARTotal += atypetotalVar;
				else
					if (APTotal != new decimal(0))
						APTotal -= atypetotalVar;
					else
						ARTotal += atypetotalVar;

				// Stores a balance as AR with AP set to 0. The row is inserted when missing. A
				// negative AP becomes a positive AR.
				if (ARTotal > 0 || APTotal <= 0)
				{
					if (APTotal < 0)
						ARTotal = Math.Abs(APTotal);
					if (db.SelectFirstRow(string.Format("select 1 from branchbtype where branchid='{0}' and btypeid='{1}'", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"))) == null)
						sql = string.Format("Insert Into branchbtype(branchid,btypeid,ARTotal,APTotal,ARTotal00,APTotal00) values('{0}','{1}',{2},0,0,0)", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"), ARTotal);
					else
						sql = string.Format("Update branchbtype set ARTotal= {2},APTotal=0 where branchid='{0}' and btypeid='{1}'", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"), ARTotal);
					db.ExecuteScalerSQL(sql);
				}

				// Stores a balance as AP with AR set to 0. Both blocks can run. For example, AR
				// -20 and AP 0 first store AR -20, then this block turns it into AP 20 with AR 0.
				if (APTotal > 0 || ARTotal <= 0)
				{
					if (ARTotal < 0)
						APTotal = Math.Abs(ARTotal);
					if (db.SelectFirstRow(string.Format("select 1 from branchbtype where branchid='{0}' and btypeid='{1}'", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"))) == null)
						sql = string.Format("Insert Into branchbtype(branchid,btypeid,ARTotal,APTotal,ARTotal00,APTotal00) values('{0}','{1}',0,{2},0,0)", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"), APTotal);
					else
						sql = string.Format("Update branchbtype set ARTotal=0, APTotal= {2} where branchid='{0}' and btypeid='{1}'", dlyRow.GetValue<string>("branchid"), dlyRow.GetValue<string>("btypeid"), APTotal);
					db.ExecuteScalerSQL(sql);
				}

			}
		}

	}

	[Serializable]
	[DelayQuery]
	public class AdjustDataSource : XWDbPagerDataSource
	{

		public AdjustDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		/// <summary>
		/// Column names come back in lower case. Each date is passed as text only when present and
		/// valid, otherwise as an empty string. bctypeid feeds BranchId. An empty assistid becomes
		/// 0.
		/// </summary>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			dbHelper.FieldNameToLower = true;
			dbHelper.AddParameter("BeginDate", (queryParams.ContainsKey("begindate") && VchServiceUtils_BillCheck.CheckIsDate(queryParams["begindate"])) ? AppUtils.DateToStr(queryParams.GetValue<DateTime>("begindate")) : "");
			dbHelper.AddParameter("EndDate", (queryParams.ContainsKey("enddate") && VchServiceUtils_BillCheck.CheckIsDate(queryParams["enddate"])) ? AppUtils.DateToStr(queryParams.GetValue<DateTime>("enddate")) : "");
			dbHelper.AddParameter("BtypeId", queryParams.GetValue<string>("btypeid", ""));
			dbHelper.AddParameter("BranchId", queryParams.GetValue<string>("bctypeid", ""));
			dbHelper.AddParameter("KtypeId", queryParams.GetValue<string>("ktypeid", ""));
			dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
			dbHelper.AddParameter("CustField", queryParams.GetValue<string>("custfield", ""));
			dbHelper.AddParameter("Number", queryParams.GetValue<string>("number", ""));
			dbHelper.AddParameter("AssistId", string.IsNullOrEmpty(queryParams.GetValue<string>("assistid")) ? 0 : Convert.ToInt32(queryParams.GetValue<string>("assistid")));
			dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
			return dbHelper.ExecuteProcedure("FZAdjustShopDeductRate");
		}

		#region IPagerDataSourceQueryResult 成员
		/// <summary>
		/// Columns totalled in the header grid's summary row.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			string[] summaryItems = new string[] { "total", "deducttotal", "atypetotal", "taxtotal" };
			foreach (string sumItem in summaryItems)
			{
				items.Add(sumItem);
			}
		}
		#endregion
	}


	[Serializable]
	[DelayQuery]
	public class AdjustDetailDataSource : XWDbPagerDataSource
	{

		public AdjustDetailDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		/// <summary>
		/// Takes the same filters as AdjustDataSource but calls the detail procedure.
		/// </summary>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			dbHelper.FieldNameToLower = true;
			dbHelper.AddParameter("BeginDate", (queryParams.ContainsKey("begindate") && VchServiceUtils_BillCheck.CheckIsDate(queryParams["begindate"])) ? AppUtils.DateToStr(queryParams.GetValue<DateTime>("begindate")) : "");
			dbHelper.AddParameter("EndDate", (queryParams.ContainsKey("enddate") && VchServiceUtils_BillCheck.CheckIsDate(queryParams["enddate"])) ? AppUtils.DateToStr(queryParams.GetValue<DateTime>("enddate")) : "");
			dbHelper.AddParameter("BtypeId", queryParams.GetValue<string>("btypeid", ""));
			dbHelper.AddParameter("BranchId", queryParams.GetValue<string>("bctypeid", ""));
			dbHelper.AddParameter("KtypeId", queryParams.GetValue<string>("ktypeid", ""));
			dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
			dbHelper.AddParameter("CustField", queryParams.GetValue<string>("custfield", ""));
			dbHelper.AddParameter("Number", queryParams.GetValue<string>("number", ""));
			dbHelper.AddParameter("AssistId", string.IsNullOrEmpty(queryParams.GetValue<string>("assistid")) ? 0 : Convert.ToInt32(queryParams.GetValue<string>("assistid")));
			dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
			return dbHelper.ExecuteProcedure("FZAdjustShopDeductRateDetail");
		}

		#region IPagerDataSourceQueryResult 成员
		/// <summary>
		/// Columns totalled in the detail grid's summary row.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			string[] summaryItems = new string[] { "qty", "bargaintotal", "taxtotal", "marketdiscounttotal", "marketdiscounttotal1", "recieve" };
			foreach (string sumItem in summaryItems)
			{
				items.Add(sumItem);
			}
		}
		#endregion
	}

}
