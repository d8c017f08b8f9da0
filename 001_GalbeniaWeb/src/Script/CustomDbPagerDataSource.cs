/*
 * Base class for paged data sources that use DbHelper with a fixed connection string. It also
 * turns the requested sort orders into either a SQL order-by clause or a DataView sort expression.
 * Each client-supplied field name is either replaced through a caller's map or kept only if it
 * matches a restricted pattern. Names that fail the pattern are dropped instead of being written
 * into the query.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Galbenia.Common;
using System.Data;

namespace Galbenia.Web.Script
{
	/// <summary>
	/// 自定义分页数据源基类，使用自定义DbHelper。
	/// </summary>
	/// <remarks>
	/// 用于深分页的数据源，必须只使用存储过程返回查询和总和数据
	/// </remarks>
	[Serializable]
	public abstract class CustomDbPagerDataSource : PagerDataSource
	{
		/// <summary>
		/// Matches only word characters, dots and square brackets, so names containing spaces,
		/// quotes, commas or semicolons are rejected.
		/// </summary>
		private static readonly Regex SafeFieldName = new Regex(@"^[\w\.\[\]]+$");

		private string connectionString = null;
		private bool fieldNameIgnoreCase = true;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		protected CustomDbPagerDataSource(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>
		/// 获取数据库连接字符串
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
		}

		/// <summary>
		/// 获取和设置数据库列名是否忽略大小写
		/// </summary>
		public bool FieldNameIgnoreCase
		{
			get { return fieldNameIgnoreCase; }
			set { fieldNameIgnoreCase = value; }
		}

		/// <summary>
		/// 创建数据库操作对象
		/// </summary>
		protected DbHelper CreateDbHelper()
		{
			// Each call creates a new helper that the caller disposes, as SpPagerDataSourceBase
			// does with using blocks.
			return new DbHelper(this.ConnectionString, FieldNameIgnoreCase) { IsSelecting = true };
		}

		// 前台传来的字段名只允许字母、数字、下划线、点和方括号
		private static bool IsSafeFieldName(string field)
		{
			return !string.IsNullOrEmpty(field) && SafeFieldName.IsMatch(field);
		}

		// orderMap 排序字段映射表，key 值为前台传过来的排序字段名，value 值为数据库实际的排序名
		private static string GetOrderClause(bool isSql, DataOrder[] orders
			, IDictionary<string, string> orderMap)
		{
			// Example: orders Name ascending and Age descending give " order by Name,Age desc" for
			// SQL and "Name,Age desc" for a DataView. When every field is skipped, the result is
			// empty rather than a bare " order by ".
			if (orders == null || orders.Length == 0)
				return string.Empty;

			string answer = isSql ? " order by " : string.Empty;
			bool isFirst = true;
			foreach (DataOrder order in orders)
			{
				string orderField = order.DataField;
				// A name found in the map is used as mapped, without the pattern check; only
				// unmapped names have to pass IsSafeFieldName.
				if (orderMap != null && orderMap.ContainsKey(orderField))
				{
					orderField = orderMap[orderField];
				}
				else if (!IsSafeFieldName(orderField))
				{
					continue;
				}
				if (isFirst)
					isFirst = false;
				else
					answer += ",";
				answer += orderField;
				if (!order.Ascending)
					answer += " desc";
			}
			return isFirst ? string.Empty : answer;
		}

		/// <summary>
		/// 获取用于SQL的Order By子句
		/// </summary>
		protected string GetOrderClause()
		{
			return GetOrderClause((string)null);
		}
		/// <summary>
		/// 获取用于SQL的Order By子句
		/// </summary>
		/// <param name="defaultOrder">默认排序语句</param>
		protected string GetOrderClause(string defaultOrder)
		{
			return GetOrderClause(defaultOrder, null);
		}
		/// <summary>
		/// 获取用于SQL的Order By子句
		/// </summary>
		/// <param name="defaultOrder">默认排序语句</param>
		/// <param name="orderMap">排序字段映射表，key 值为前台传过来的排序字段名，value 值为数据库实际的排序名</param>
		protected string GetOrderClause(string defaultOrder, IDictionary<string, string> orderMap)
		{
			string answer = GetOrderClause(true, Orders, orderMap);
			// Falls back to defaultOrder, or to an empty string when that is null, so the SQL form
			// never returns null.
			return string.IsNullOrEmpty(answer) ? (defaultOrder ?? string.Empty) : answer;
		}

		/// <summary>
		/// 获取用于<see cref="DataView"/>的排序表达式
		/// </summary>
		protected string GetDataViewSort()
		{
			return GetDataViewSort(null);
		}
		/// <summary>
		/// 获取用于<see cref="DataView"/>的排序表达式
		/// </summary>
		/// <param name="defaultSort">默认排序语句</param>
		protected string GetDataViewSort(string defaultSort)
		{
			return GetDataViewSort(defaultSort, null);
		}
		/// <summary>
		/// 获取用于<see cref="DataView"/>的排序表达式
		/// </summary>
		/// <param name="defaultSort">默认排序语句</param>
		/// <param name="sortMap">排序字段映射表，key 值为前台传过来的排序字段名，value 值为数据库实际的排序名</param>
		protected string GetDataViewSort(string defaultSort, IDictionary<string, string> sortMap)
		{
			string answer = GetOrderClause(false, this.Orders, sortMap);
			// Unlike the SQL form, this returns defaultSort as given, so the result is null when
			// no order applies and no default was passed.
			return string.IsNullOrEmpty(answer) ? defaultSort : answer;
		}
	}
}
