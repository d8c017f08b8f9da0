/*
 * Base for hooks that post-process a pager's joined table. The data source sets TableColumnCount
 * and then calls DoAfterJoinInternal, which forwards to the overridable DoAfterJoin, empty by
 * default.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
	/// <summary>
	/// 表格数据处理器，在查询结果关联完成后对数据表进行处理。
	/// </summary>
	[Serializable]
	public abstract class XWDbPagerDataProcessor
	{
		/// <summary>
		/// 获取表格的列数
		/// </summary>
		public int TableColumnCount { get; internal set; }

		internal void DoAfterJoinInternal(DbHelper dbHelper, DataTable table)
		{
			this.DoAfterJoin(dbHelper, table);
		}

		/// <summary>
		/// 在数据关联完成后处理数据表
		/// </summary>
		protected virtual void DoAfterJoin(DbHelper dbHelper, DataTable table)
		{
		}
	}
}
