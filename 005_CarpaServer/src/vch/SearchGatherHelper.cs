/*
 * Runs the order search procedure Gp_SearchOrderBill for the current user with the caller's filter
 * values. The literal "GatherOrder" sits between beizhu and radioname in the argument list.
 */
using System.Data;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	/// <summary>
	/// SearchGatherHelper 的摘要说明。
	/// </summary>
	public class SearchGatherHelper
	{
		private DbHelper dbHelper;

		public SearchGatherHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IDictionary<string, object> queryParams)
		{
			// Arguments are positional, so their order must match the procedure's parameter list.
			// Every named key must be present in queryParams.
			DataTable dt = dbHelper.ExecuteProcedure("Gp_SearchOrderBill",
				UserInfo.UserID, queryParams["type"], queryParams["startdate"], queryParams["enddate"], queryParams["startdate1"], queryParams["enddate1"],
				queryParams["billCode"],
				queryParams["etypeid"], queryParams["btypeid"], queryParams["ktypeid"], queryParams["ptypeid"], queryParams["stypeid"], queryParams["comment"], queryParams["explain"], queryParams["waybillcode"],
				queryParams["tel"], queryParams["goodsnumber"], queryParams["packway"], queryParams["beizhu"],
				"GatherOrder",
				queryParams["radioname"] ,queryParams["sortfield"], queryParams["sorttype"],
				queryParams["userCode"], queryParams["fullName"]);

			return dt;
		}
	
	}
}
