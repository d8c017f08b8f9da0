/*
 * Cash expense bill page service: it sets the audit, save-check, upload and column visibility
 * flags for bill type 158 and supplies CashExpenseBillHelper to MoneyBillService for loading and
 * saving.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
	///<summary>
	///CashExpenseBill.aspx对应的ScriptService
	///现金费用单
	///</summary>
	[NeedLogin]
	public class CashExpenseBillService : MoneyBillService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_CASH_EXPENSE_VCHTYPE;
			Context["VaildataSave"] = Limit.LIMIT_CASH_EXPENSE_VCHPASS; //保存验证
			// Admins always get the upload option, while others depend on LIMIT_BILL_UPLOADFILES.
			Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
			var opBill = new OperatorBillAuthority(UserInfo.UserID, "158");
			Context["totalVisible"] = opBill.CanShow("total");
			Context["ntotalVisible"] = opBill.CanShow("ntotal");
			Context["baseVisible"] = opBill.CanShow("base");
		}

		protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
		{
			return new CashExpenseBillHelper(dbHelper);
		}
	}
}
