/*
 * Handles a loss-and-profit carry-over bill. Initialize fills the page context with a default
 * bill, the voucher groups and the assist check items. Save first checks the operator's branch
 * rights for every comma-separated stypeid and checks the bill date. Inside one transaction, it
 * then expands each root into its descendant types and runs GP_CarryLossProfit once per
 * descendant. Only vouchers that have detail rows are returned.
 */
using System;
using System.Text;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.AC
{
	[NeedLogin()]
	public class CarryLossProfitService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			IHashObject bill = new HashObject();
			bill["billdate"] = AcUtils.CurrentPeriodDate();
			bill["vgid"] = AcUtils.DefaultVoucherGroup();
			Context["bill"] = bill;
			Context["vouchergroup"] = AcUtils.VoucherGroupData();
			Context["assitdatasource"] = GetAssit();
		}

		private DataTable GetAssit()
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				string strSql = "SELECT * FROM dbo.Ac_Assist_CheckItems ";
				// For the "V3" product, check items whose AscIds is 1 are left out.
				if(AppUtils.productName == "V3")
				{
					strSql += " WHERE AscIds <> 1";
				}
				return dbHelper.ExecuteSQL(strSql);
			}
		}
		
		[WebMethod()]
        public IHashObjectList Save(IHashObject data)
        {
            // The permission check runs before any transaction is opened, and each check uses its
            // own connection.
            CheckSTypeLimit(data);
			AcUtils.CheckBillDate(data.GetValue<string>("billdate", ""));
			
            IHashObjectList vouchers = new HashObjectList();
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				try
				{
					string stypeId = data.GetValue<string>("stypeid", "");
					// A value such as "2,5" gives the roots "2" and "5". Each root is expanded on
					// its own, so one request can produce many procedure calls.
					string[] roots = stypeId.Split(new char[] { ',' });
					dbHelper.BeginTransaction();
					for (int i = 0; i < roots.Length; i++)
					{
						// GetSonStype opens its own DbHelper, so this lookup does not run inside
						// the transaction begun above.
						IHashObjectList list = GetSonStype(roots[i]);
						foreach (IHashObject son in list)
						{
							dbHelper.AddParameter("@operatorid", (string)UserInfo.UserID);
							dbHelper.AddParameter("@stypeid", son["typeid"]);
							dbHelper.AddParameter("@billdate", data["billdate"]);
							dbHelper.AddParameter("@vgid", data["vgid"]);
							dbHelper.AddParameter("@summary", data["summary"]);
							dbHelper.AddParameter("@ascids", data["ascids"]);
							DataTable[] resultes = dbHelper.ExecuteProcedureEx("GP_CarryLossProfit");
							ProcessVoucherData(resultes, ref vouchers, dbHelper);
						}
					}
				}
				catch (Exception ex)
				{
					// On any failure, the open transaction is rolled back and the message is
					// passed to AppUtils.CheckError with a true condition.
					if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
					AppUtils.CheckError(true, ex.Message);
				}
				dbHelper.CommitTransaction();
				return vouchers;
			}
        }
		
		private void CheckSTypeLimit(IHashObject data)
        {
			string stypeId = data.GetValue<string>("stypeid");
			string[] roots = stypeId.Split(new char[] { ',' });
			for (int i = 0; i < roots.Length; i++)
			{
				StringBuilder strSql = new StringBuilder();
				// If the operator's loginuser row has MangerSTypeID -99999, the branch must appear
				// in SType_L for that operator, giving 1 or 0. Any other operator gets 1. The user
				// "00001" skips the check entirely.
				strSql.AppendFormat("IF EXISTS(SELECT TOP 1 1 FROM dbo.loginuser WHERE etypeid = '{0}' AND MangerSTypeID = -99999) ", UserInfo.UserID);
				// Single quotes in the branch id are doubled before it is placed in the SQL text.
				strSql.AppendFormat(" IF EXISTS(SELECT TOP 1 1 FROM SType_L WHERE etypeid = '{0}' AND typeid = '{1}') ", UserInfo.UserID, roots[i].Replace("'", "''"));
				strSql.Append(" SELECT 1 ");
				strSql.Append("ELSE ");
				strSql.Append(" SELECT 0 ");
				strSql.Append("ELSE ");
				strSql.Append(" SELECT 1 ");
				using (DbHelper dbHelper = AppUtils.CreateDbHelper())
				{
					AppUtils.CheckError(UserInfo.UserID != "00001" && dbHelper.ExecuteIntSQL(strSql.ToString()) == 0, "当前操作员不具有此分支机构权限，无法保存！");
				}
			}
        }
		
		private void ProcessVoucherData(DataTable[] dts, ref IHashObjectList voucherList, DbHelper dh)
		{
			// Only the first result table drives the loop. Each of its rows passes its own stypeid
			// and billnumberid, together with the whole result array, to
			// AcUtils.ProcessVoucherData.
			if (dts[0].Rows.Count > 0)
			{
				foreach (DataRow dr in dts[0].Rows)
				{
					IHashObject bill = new HashObject();
					string stypeId = dr["stypeid"].ToString();
					AcUtils.ProcessVoucherData(dh, dts, stypeId, "",
							Convert.ToInt32(dr["billnumberid"]), -1, 2, ref bill);
					// A built voucher with zero detail rows is dropped from the returned list.
					if (((HashObjectList)bill["details"]).Count != 0)
						voucherList.Add(bill);
				}
			}
		}
		
        private IHashObjectList GetSonStype(string stypeid)
        {
            // A null id is treated as empty, and quotes are doubled. The function is always called
            // with the fixed arguments 11 and '00001'.
            string strSql = string.Format("SELECT * FROM  dbo.F_GetAllManagerBaseTypeId('{0}',11,'00001')", (stypeid ?? "").Replace("'", "''"));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				return dbHelper.Select(strSql);
			}
        }
	}
}
