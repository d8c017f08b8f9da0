/*
 * Exposes page-service web methods that alter stored procedures and restore them from backups kept
 * in the xw_ProcedureBackup table. AlterProcedure builds an ALTER statement from the request data
 * and runs it. When the caller sends the pre-change definition, it also saves or refreshes that
 * procedure's backup row. RevertProcedure turns the saved definition back into an ALTER statement
 * and runs it, then deletes the backup row. Both methods run inside one transaction, roll back on
 * any failure and rethrow only the message.
 */
using System;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.Web.Script;
using System.Data;

namespace Galbenia.XiWa.UI
{
	public class CustomProcedureService : DbPageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Registers a pager source for the page, built from the page parameters and the app's
			// connection string.
			Context.Data.Add("source", new BaseInfoListQueryPagerSource(PageParams, SelfDataAppUtils.GetConnectionString()));
		}

		[WebMethod]
		public void AlterProcedure(IHashObject data)
		{
			using (DbHelper db = SelfDataAppUtils.CreateDbHelper()) {
				try {
					db.FieldNameToLower = false;
					// The ALTER and the backup write commit or roll back together, so a failed
					// backup also undoes the procedure change.
					db.BeginTransaction();
					db.ExecuteNonQuerySQL(BuildeProcedure(data));
					//if procedureInfo has value ,then insert Bak info into xw_ProcedureBackup
					if (!string.IsNullOrEmpty(data.GetValue<string>("sourceProcedureInfo"))) {
						string procedureName = data.GetValue<string>("procName");
						DataTable dt = db.ExecuteSQL(string.Format("select id from xw_ProcedureBackup where ProcedureName = '{0}'", EscapeSqlLiteral(procedureName)));
						if (dt == null || dt.Rows.Count == 0) { //如果该存储过程备份不存在则新建存储过程备份
							string saveInfoSql = "insert into xw_ProcedureBackup values(@procedureName,@procedureInfo)";
							db.AddParameter("@procedureName", procedureName);
							db.AddParameter("@procedureInfo", data.GetValue<string>("sourceProcedureInfo"));
							db.ExecuteNonQuerySQL(saveInfoSql);
						} else {//如果该存储过程备份存在则更新存储过程备份
							string updateInfoSql = "update xw_ProcedureBackup set ProcedureInfo = @procedureInfo where id=@id";
							db.AddParameter("@id", dt.Rows[0]["id"]);
							db.AddParameter("@procedureInfo", data.GetValue<string>("sourceProcedureInfo"));
							db.ExecuteNonQuerySQL(updateInfoSql);
						}
					}
					db.CommitTransaction();
				} catch (Exception ex) {
					db.RollbackTransaction();
					throw new Exception(ex.Message);
				}
			}
		}

		/// <summary>
		/// Returns "alter procedure &lt;procName&gt; &lt;procPara&gt; as begin &lt;procContent&gt;
		/// end", so procContent must hold only the body, and the procedure must already exist for
		/// ALTER to succeed.
		/// </summary>
		private string BuildeProcedure(IHashObject data)
		{
			StringBuilder procedureStr = new StringBuilder("alter  procedure ");
			procedureStr.Append(" " + data.GetValue<string>("procName") + " ");
			procedureStr.Append(data.GetValue<string>("procPara") + " ");
			procedureStr.Append("\r\n as ");
			procedureStr.Append("\r\n begin ");
			procedureStr.Append("\r\n");
			procedureStr.Append(data.GetValue<string>("procContent"));
			procedureStr.Append("\r\n end");
			return procedureStr.ToString();
		}

		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted literal, e.g. O'Brien becomes
		/// O''Brien; null becomes an empty string.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return (value ?? string.Empty).Replace("'", "''");
		}

		[WebMethod]
		public void RevertProcedure(string procedureName)
		{
			using (DbHelper db = SelfDataAppUtils.CreateDbHelper()) {
				try {
					db.BeginTransaction();
					DataTable dt = db.ExecuteSQL(string.Format("select id, ProcedureInfo from xw_ProcedureBackup where ProcedureName = '{0}'", EscapeSqlLiteral(procedureName)));
					if (dt == null || dt.Rows.Count == 0) {
						throw new Exception("存储过程为系统自带存储过程，无需还原.");
					}
					// Trims spaces and CR/LF from the stored text, drops its first six characters
					// (the length of "create") and prepends "alter". For example, "CREATE
					// PROCEDURE p ..." becomes "alter PROCEDURE p ...".
					db.ExecuteNonQuerySQL("alter" + dt.Rows[0]["ProcedureInfo"].ToString().Trim().Trim("\r\n".ToCharArray()).Substring("create".Length)); //根据sqlserver版本创建语句不一样，此处截取或添加相同长度字符串为create
					// Removing the backup after restoring means a second revert finds no row and
					// throws.
					db.ExecuteNonQuerySQL(string.Format("delete xw_ProcedureBackup where id = {0}", dt.Rows[0]["id"].ToString()));
					db.CommitTransaction();
				} catch (Exception ex) {
					db.RollbackTransaction();
					throw new Exception(ex.Message);
				}
			}
		}
	}
}
