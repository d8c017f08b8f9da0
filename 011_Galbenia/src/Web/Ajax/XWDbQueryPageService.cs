/*
 * Registers a pager data source in the page context under the name held in PagerDataSourceName.
 * The source runs either raw SQL or a stored procedure on XWSettings.QueryConnectionString.
 * Subclasses set the properties before InternalInitialize, which checks them and passes them, with
 * the page parameters and an optional processor, to HelperXWDbPagerDataSource. That source's
 * DoQuery chooses SQL over the procedure, DoAfterJoin hands the joined table to the processor, and
 * AddSummaryItems turns the comma list in SummaryFields into summary items.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace Galbenia.Web.Ajax
{
	/// <summary>
	/// 提供基于XiWa数据查询的页面服务功能
	/// </summary>
	public class XWDbQueryPageService : DbPageService
	{
		/// <summary>
		/// 获取或设置查询结果数据源名称
		/// </summary>
		protected string PagerDataSourceName{ get; set;}

		/// <summary>
		/// 获取或设置执行的SQL语句
		/// </summary>
		protected string SQL{ get; set;}

		/// <summary>
		/// 获取或设置数据查询的存储过程名称
		/// </summary>
		protected string ProcedureName{ get; set;}

		/// <summary>
		/// 合计字段
		/// </summary>
		protected string SummaryFields{ get; set;}

		/// <summary>
		/// 查询参数
		/// </summary>
		public IHashObject QueryParams{
			get{
				return this.PageParams;
			}
		}
		
		/// <summary>
		/// 获取表格对象数据处理器
		/// </summary>
		protected XWDbPagerDataProcessor PagerDataProcessor {get;set;}

		/// <summary>
		/// 执行对象的初始化
		/// </summary>
		protected internal override void InternalInitialize()
		{
			// Base initialization runs first. The checks then require a data source name and at
			// least one of SQL or ProcedureName, and throw InvalidOperationException otherwise.
			base.InternalInitialize();
			if (String.IsNullOrEmpty(this.PagerDataSourceName))
				throw new InvalidOperationException("没有指定属性 PagerDataSourceName");
			if (String.IsNullOrEmpty(this.SQL) && String.IsNullOrEmpty(this.ProcedureName))
				throw new InvalidOperationException("没有指定属性 SQL 或 ProcedureName");

			// PagerDataProcessor may be null, in which case the after-join step does only the base
			// work.
			this.Context[this.PagerDataSourceName] = new HelperXWDbPagerDataSource(this.SQL, this.ProcedureName,
			                                                                       this.SummaryFields,this.PageParams ,this.PagerDataProcessor);
		}
	}

	[Serializable]
	internal sealed class HelperXWDbPagerDataSource : XWDbPagerDataSource
	{
		private string sql;
		private string procedureName;
		private string summaryFields;
		private XWDbPagerDataProcessor pagerDataProcessor;
		
		
		internal HelperXWDbPagerDataSource(string sql, string procedureName, string summaryFields, IHashObject pageParams , XWDbPagerDataProcessor pagerDataProcessor)
			: base(XWSettings.QueryConnectionString)
		{
			this.sql = sql;
			this.procedureName = procedureName;
			this.summaryFields = summaryFields;
			this.queryParams = pageParams;
			this.pagerDataProcessor = pagerDataProcessor;
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
			// SQL wins when both are set. The procedure runs through XWSettings.QueryProvider only
			// when sql is null or empty.
			if (!String.IsNullOrEmpty(this.sql)) {
				return dbHelper.ExecuteSQL(this.sql, queryParams);
			}

			return XWSettings.QueryProvider.ExecuteProcedure(dbHelper, this.procedureName, this.queryParams);
		}
		
		protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
		{
			base.DoAfterJoin(dbHelper, table);
			if (this.pagerDataProcessor != null) {
				// The processor receives the current TableColumnCount before its hook runs.
				this.pagerDataProcessor.TableColumnCount = this.TableColumnCount;
				this.pagerDataProcessor.DoAfterJoinInternal(dbHelper, table);
			}
		}
		
		/// <summary>
		/// 添加要计算合计列的字段名到集合中。
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			if (String.IsNullOrEmpty(this.summaryFields))
				return;
			// Example: "Amount, ,Qty" splits into three pieces, each piece is trimmed, and the
			// blank one is skipped, so Amount and Qty are added.
			string[] fields = this.summaryFields.Split(',');
			foreach (string field in fields) {
				string temp = field.Trim();
				if (!String.IsNullOrEmpty(temp)) {
					items.Add(temp);
				}
			}
		}
	}
}
