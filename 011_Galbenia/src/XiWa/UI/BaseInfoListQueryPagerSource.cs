/*
 * Supplies one stored procedure's source to a pager. DoQuery takes the procedure name from
 * queryParams, checks xw_ProcedureBackup for that name, and reads the procedure text from
 * syscomments joined to sysobjects. RedoDataTable then reshapes the first row: the parameter list
 * goes into a new procPara column, and the body, stripped of its outer begin and end, goes into
 * procContent. When no backup row exists, the query also returns the raw text as
 * sourceProcedureInfo.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
	[Serializable]
	public class BaseInfoListQueryPagerSource : Script.XWDbPagerDataSource
	{
		public BaseInfoListQueryPagerSource(IHashObject pageParams,string connectString):base(connectString)
		{
			queryParams = pageParams ?? new HashObject();
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			dbHelper.FieldNameToLower = false;
			string procName = queryParams.GetValue<string>(STR_ProcedureName);
			// Single quotes are doubled for the SQL literals below; the error message for a
			// missing procedure still shows the raw name.
			string safeProcName = procName == null ? null : procName.Replace("'", "''");

			//判断是否备份了存储过程信息表
			string sqlStr = string.Format(
				"select ProcedureName as procName, ProcedureInfo as procContent from xw_ProcedureBackup where [ProcedureName] = '{0}'",
				safeProcName);
			DataTable dataTable = dbHelper.ExecuteSQL(sqlStr);
			if(dataTable != null && dataTable.Rows.Count != 0)	//备份了
			{
				// Both queries find procedures (xtype 'p') by exact name and take the syscomments
				// rows whose text looks like create, procedure, the name, then AS; they differ
				// only in the extra sourceProcedureInfo column.
				sqlStr = string.Format("select s.text as procContent, u.name as procName "
					+"from syscomments s join (select name from sysobjects where xtype='p' and name='{0}') "
					+"u on s.text like 'create%procedure%'+u.name+' %AS%'", safeProcName);
			}
			else
			{
				sqlStr = string.Format("select s.text as procContent, s.text as sourceProcedureInfo,u.name as procName "
					+"from syscomments s join (select name from sysobjects where xtype='p' and name='{0}') "
					+"u on s.text like 'create%procedure%'+u.name+' %AS%'", safeProcName);
			}

			dataTable = dbHelper.ExecuteSQL(sqlStr);
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				throw new Exception(string.Format("未能找到名为【{0}】的存储过程", procName));
			}
			
			RedoDataTable(dataTable);
			
			return dataTable;
		}

		/// <summary>
		/// 处理Content，使其符合要求的数据结构
		/// </summary>
		/// <param name="dataTable"></param>
		private void RedoDataTable(DataTable dataTable)
		{
			try
			{
				string procName = queryParams.GetValue<string>(STR_ProcedureName);
				dataTable.Columns.Add("procPara");
				// Only the first row is reshaped; an empty table never reaches here because
				// DoQuery throws first.
				DataRow row = dataTable.Rows[0];
				//获取整体的Content
				string content = row["procContent"].ToString();
				//寻找"AS"的位置
				Match asMatch = Regex.Match(content, @"(?<![\w@#])as(?!\w)", RegexOptions.IgnoreCase);
				// index + 2 skips the two letters, so the example body passed to SplitBeginAndEnd
				// is "BEGIN select 1 END".
				int index = asMatch.Success ? asMatch.Index : -1;
				//获取相应的存储过程内容主体
				row["procContent"] = SplitBeginAndEnd(content.Substring(index + 2).Trim());
				//标记开始的位置
				int start = content.IndexOf('@');
				// Parameters are the text from the first @ up to AS, "@a int " in the example;
				// with no @ before AS, procPara is left unset.
				if(start != -1 && start < index)
				{
					string pro = content.Substring(start, index - start);
					row["procPara"] = pro;
				}
			}catch
			{
				// Any exception during reshaping is replaced by this message, and the original
				// exception is not kept.
				throw new Exception("存储过程可能被加密，无法处理");
			}
		}

		/// <summary>
		/// 寻找子字符串出现的位置，不区分大小写
		/// </summary>
		/// <param name="str"></param>
		/// <param name="subStr"></param>
		/// <returns></returns>
		private int GetIndex(string str, string subStr)
		{
			// Current-culture, case-insensitive search over the whole string; -1 when the
			// substring is absent.
			return str.IndexOf(subStr, 0, str.Length, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// 去掉直接最外层的Begin和End
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		private string SplitBeginAndEnd(string content)
		{
			while(content.StartsWith("begin", StringComparison.CurrentCultureIgnoreCase)
				&& content.EndsWith("end", StringComparison.CurrentCultureIgnoreCase))
			{
				// Length - 8 drops the five characters of begin and the three of end. "BEGIN
				// select 1 END" (18 characters) gives " select 1 ", which is trimmed to "select
				// 1". The loop repeats for nested wrappers.
				content = content.Substring("begin".Length, content.Length - 8).Trim("\r\n".ToCharArray()).Trim();
			}
			return content;
		}
	}
}
