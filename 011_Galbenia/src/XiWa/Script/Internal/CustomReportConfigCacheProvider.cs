/*
 * Builds the client-side list of report configurations: custom reports read from the
 * xw_CustomReport table, followed by the system reports in XWSettings.SystemReports. Each entry is
 * a hash object with ReportInfo, ProcedureName and IsSystemic keys; IsSystemic is false for table
 * rows and true for configured reports.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Logging;

namespace Galbenia.XiWa.Script.Internal
{
	public class CustomReportConfigCacheProvider : IClientCacheProvider
	{
		private const string STR_ReportInfo = "ReportInfo";
		private const string STR_ProcedureName = "ProcedureName";
		private const string STR_IsSystemic = "IsSystemic";
		public object GetData()
		{
			IHashObjectList reportHashs = GetCustomerReport();
			if (XWSettings.SystemReports != null)
			{
				foreach (var reportName in XWSettings.SystemReports.Keys)
				{					
					reportHashs.Add(CreateItems(reportName, XWSettings.SystemReports[reportName], true));
				}
			}
			return reportHashs;
		}

		/// <summary>
		/// Returns an empty list when XiWa4 is off. A database error is logged as a warning, and
		/// the rows added before the error are still returned, so GetData appends the system
		/// reports either way.
		/// </summary>
		private IHashObjectList GetCustomerReport()
		{
			IHashObjectList result = new HashObjectList();

			if (!XWSettings.UseXiWa4)
				return result;

			try
			{
				using (DbHelper dataBase = SelfDataAppUtils.CreateDbHelper())
				{
					XWTableManager.CreateCustomReport(dataBase);

					dataBase.FieldNameToLower = true;
					string sqlString = "select * from xw_CustomReport";
					DataTable dt = dataBase.ExecuteSQL(sqlString);
					foreach (DataRow row in dt.Rows)
					{
						result.Add(CreateItems(row["procedurename"], row["reportinfo"], false));
					}					
				}
			}
			catch (Exception ex)
			{
				Log.Warn(ex.Message);
			}

			return result;
		}

		private static IHashObject CreateItems(object procedureName, object reportInfo, bool isSystemic)
		{
			IHashObject result = new HashObject();
			result.Add(STR_ReportInfo, reportInfo);
			result.Add(STR_ProcedureName, procedureName);
			result.Add(STR_IsSystemic, isSystemic);
			return result;
		}
	}
}
