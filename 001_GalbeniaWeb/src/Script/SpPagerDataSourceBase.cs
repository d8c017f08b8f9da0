using System;
using Galbenia.Common;
using System.Data;

namespace Galbenia.Web.Script
{
	/// <summary>
	/// 为专用的分页数据源类指定的数据源基类
	/// </summary>
	/// <remarks>
	/// 用于深分页的数据源，必须只使用存储过程返回查询和总和数据
	/// </remarks>
	[Serializable]
	public abstract class SpPagerDataSourceBase : CustomDbPagerDataSource, IPagerDataSourceGetQueryParams
	{
		/// <summary>
		/// The totals and the item count are loaded together by one DoSum call and kept until the
		/// query parameters change or the cache is invalidated.
		/// </summary>
		private IHashObject sumCache;
		private int itemCount;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		protected SpPagerDataSourceBase(string connectionString)
			: base(connectionString)
		{
		}

		/// <summary>
		/// 使用DbHelper调用存储过程取回求和数据
		/// </summary>
		/// <param name="dbHelper">数据库操作对象</param>
		/// <param name="itemCount">输出记录数</param>
		/// <returns>求和数据</returns>
		protected abstract IHashObject DoSum(DbHelper dbHelper, out int itemCount);

		/// <summary>
		/// 使用DbHelper对象取回实际数据
		/// </summary>
		/// <param name="dbHelper">数据库操作对象</param>
		/// <param name="first">起始记录数</param>
		/// <param name="count">记录数</param>
		/// <returns>数据集合</returns>
		protected abstract DataTable DoQuery(DbHelper dbHelper, int first, int count);
		/// <summary>
		/// 获取传递给存储过程的参数值
		/// </summary>
		/// <returns></returns>
		public abstract object GetQueryParams();

		// 获取总和数据
		/// <summary>
		/// 获取和Sum合原数据
		/// </summary>
		protected IHashObject GetSumData()
		{
			if (sumCache == null)
			{
				using (DbHelper dbhelper = CreateDbHelper())
				{
					// itemCount is only valid after this runs, so GetItemCount must go through
					// GetSumData.
					sumCache = DoSum(dbhelper, out itemCount);
				}
			}
			return sumCache;
		}

		// 外部修改查询参数
		/// <summary>
		/// 设置传递给存储过程的参数值
		/// </summary>
		/// <param name="queryParams"></param>
		public override void SetQueryParams(IHashObject queryParams)
		{
			base.SetQueryParams(queryParams);

			// 重新分析求和数据
			sumCache = null;
		}

		public override void InvalidateCache()
		{
			base.InvalidateCache();
			sumCache = null;
		}

		/// <summary>
		/// 获取搜寻结果记录集实例的个数
		/// </summary>
		public override int GetItemCount()
		{
			GetSumData();
			return itemCount;
		}
		/// <summary>
		/// 获取搜寻结果记录集实例
		/// </summary>
		/// <param name="first">起始记录数</param>
		/// <param name="count">记录数</param>
		public override object GetItemList(int first, int count)
		{
			DataTable table;
			using (DbHelper dbHelper = CreateDbHelper())
			{
				// The connection is closed before the table is turned into the item list.
				table = InternalDoQuery(dbHelper, first, count);
			}
			// Converts every returned row; paging was already done by the stored procedure through
			// first and count.
			return DbHelper.DataTableToItemList(table, 0, table.Rows.Count);
		}

		/// <summary>
		/// 获取搜寻结果记录集实例的表格数据
		/// </summary>
		/// <param name="dbHelper">数据操作对象</param>
		/// <param name="first">起始记录数</param>
		/// <param name="count">记录数</param>
		protected internal virtual DataTable InternalDoQuery(DbHelper dbHelper, int first, int count)
		{
			return DoQuery(dbHelper, first, count);
		}
	}
}
