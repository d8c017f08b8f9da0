/*
 * Serves the cash and bank account report. The page service copies dates, format and showZero from
 * the page parameters into the template context. It creates a CashBankDataSource from the same
 * parameters. CashBankHelper runs one of two stored procedures, chosen by the format value, with
 * the same argument list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
	//连通现金、银行账户 report报表查询基础数据查询模块
	[NeedLogin]
	public class Js_QueryCashBankBaseService : Galbenia.Web.Ajax.PageService
	{
		public override void Initialize() 
		{
			base.Initialize();

			IHashObject obj = new HashObject();
			Context["startDate"] = AppUtils.DateToStr(PageParams["startDate"]);
			Context["endDate"] = AppUtils.DateToStr(PageParams["endDate"]);

			string format = PageParams["format"].ToString();
			// Convert.ToInt16 throws when showZero is missing or not numeric; the value goes into
			// obj unchanged.
			int showZero = Convert.ToInt16(PageParams["showZero"]);				//1 or 2

			Context["obj"] = obj;
			Context["CashBankDataSource"] = new CashBankDataSource(PageParams);
			// The total money column is shown only for format "0"; "1" and any other value hide
			// it.
			Context["totalMoneyVisible"] = 
				(format == "0" ? 
				true :
				false);

			obj["showZero"] = showZero;
			obj["format"] = format;
		}
	}

	public class CashBankHelper
	{
		private DbHelper dbHelper;

		public CashBankHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IDictionary<string, object> queryParams)
		{
			DataTable mainTable = new DataTable();
			String format = queryParams["format"].ToString();

			// Format "1" runs the detail procedure and passes the result through FormatData. Every
			// other format value runs the summary procedure.
			if (format == "1")
			{
				mainTable
					= dbHelper.ExecuteProcedure(
					"Web_AccountCashBankReportDetail",
					queryParams["startDate"],
					queryParams["endDate"],
					UserInfo.UserID,
					queryParams["btypeid"],
					queryParams["etypeid"],
					queryParams["atypeid"],
					queryParams["dtypeid"],
					queryParams["billType"],
					queryParams["comment"],
					queryParams["explain"],
					queryParams["showZero"]
					);

				mainTable = FormatData(mainTable);
			}
			else 
			{
				mainTable
					= dbHelper.ExecuteProcedure(
					"Web_AccountCashBankReport",
					queryParams["startDate"],
					queryParams["endDate"],
					UserInfo.UserID,
					queryParams["btypeid"],
					queryParams["etypeid"],
					queryParams["atypeid"],
					queryParams["dtypeid"],
					queryParams["billType"],
					queryParams["comment"],
					queryParams["explain"],
					queryParams["showZero"]
					);
			}

			return mainTable;
		}

		/// <summary>
		/// Returns the same table it receives, with no changes to rows or columns.
		/// </summary>
		public DataTable FormatData(DataTable table)
		{
			return table;
		}
	}
}
