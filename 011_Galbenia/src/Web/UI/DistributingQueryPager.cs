/*
 * Pager data source that turns another pager's query result into a pivot table. Each number field
 * is spread into one column per distributing category, plus a "_合计" total column, and the
 * categories themselves are paged. The constructor reads the grid settings into disQueryParams and
 * precomputes the category list. DoQuery hands those settings to DistributingQueryPagerHelper,
 * which builds the pivoted table. GetItemList, ExpandColumn and AddSummaryItems then read the same
 * category list and numberFieldCaptions, so the "field_category" names they use must match the
 * columns the helper creates. SetState moves CustomerPageIndex and CustomerPageSize, which
 * GetItemList and ExpandColumn use to choose the category columns shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.Web.UI
{
	[Serializable]
	public class DistributingQueryPager : XWDbPagerDataSource, IPagerDataColumnExpand, IPagerDataState
	{
		private DistributingQueryParams disQueryParams = new DistributingQueryParams();
		[NonSerialized]
		private DataTable sourceTable = null;
		private string pagerId = null;
		private int layer = 0; //维护主表分配数据的划分粒度
		private string distributingTypeName = null;//维护主表分配数据的基础信息配置名称
		private string distibutingKeyName = null; //维护主表分配数据的基础信息分组名称(GroupName$TypeName$KeyFieldName名称)
		private IHashObject numberFieldCaptions = null;//与CRM列信息的对应关系
		private ArrayList sourceTableColumnNames = null;//选择显示的初始列
		public IList BaseSummaryFields = null;
		
		/// <summary>
		/// distributingTypeName in gridInfo must have the form GroupName$TypeName$KeyFieldName.
		/// Part 1 is the base info type and part 2 the key field, so a name with fewer than three
		/// parts throws IndexOutOfRangeException. pagerId must name a registered pager whose
		/// current view rows are the source.
		/// </summary>
		public DistributingQueryPager(string pagerId, IHashObject gridInfo, int layer, string connectionString) : base(connectionString)
		{
			NeedRequeryWhenReporting = false;
			this.distibutingKeyName = gridInfo["distributingTypeName"].ToString();
			this.distributingTypeName = this.distibutingKeyName.Split('$')[1];
			// Snapshot of the source pager's current view; it is used here only to record its
			// column names for later column filtering.
			this.sourceTable = ((XWDbPagerDataSource)DbPagerInfo.GetPagerDataSource(pagerId)).QueryData.DefaultView.ToTable();
			this.layer = layer;
			this.pagerId = pagerId;
			//初始化部分值
			this.numberFieldCaptions = (HashObject)gridInfo["numberFields"];
			this.BaseSummaryFields = (IList)gridInfo["summaryFields"];
			//初始化求和参数
			this.disQueryParams.numberFields =(IList)gridInfo["summaryFields"];
			this.disQueryParams.numberFieldCaptions = this.numberFieldCaptions;
			this.disQueryParams.baseInfoFields = (HashObject)gridInfo["baseInfoFields"];
			this.disQueryParams.baseInfoKeyFields = (HashObject)gridInfo["baseInfoKeyFields"];

			this.disQueryParams.otherColumnsFields = (IList)gridInfo["otherColumnFields"];
			this.disQueryParams.dateColumnsFields = (IList)gridInfo["dateColumnsFields"];
			this.disQueryParams.distributingDataField = this.distibutingKeyName.Split('$')[2];
			// Categories are the distinct key field values of the source rows, truncated for the
			// given layer. Their order fixes the order of the category columns and of the category
			// pages.
			this.disQueryParams.distributingInfoList = (IList)DistributingQueryPagerBaseHelper.GetDistributingFilterSymobls(pagerId, this.disQueryParams.baseInfoKeyFields, this.distibutingKeyName, this.layer);

			this.sourceTableColumnNames = DistributingQueryPagerBaseHelper.GetTableColumnNames(this.sourceTable);

			// The initial state shows category page 0 with five categories per page; SetState
			// replaces these values.
			this.queryParams["turnPage"] = true;
			this.queryParams["currentTransPageIndex"] = 0;
			this.queryParams["transPageSize"] = 5;
		}

		//获取计算结果
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			// A new helper is built for each query, because the helper accumulates its table in
			// instance state.
			DistributingQueryPagerHelper helper = new DistributingQueryPagerHelper(pagerId, this.disQueryParams, this.distibutingKeyName, this.layer);
			return helper.GetDistributingDataSource();
		}

		public override object GetItemList(int first, int count)
		{
			// Columns are removed from this copy only, so the table returned by GetQueryData keeps
			// every category column.
			DataTable table = GetQueryData().DefaultView.ToTable().Copy();//屏蔽base.IsReporting后的数据

			// While reporting, every category column is kept; otherwise only the current category
			// page is shown.
			if (!IsReporting)
			{
				DoFormatClientData(table);
			}
			
			return DbHelper.DataTableToItemList(table, first, count);
		}

		/// <summary>
		/// 设置分页状态
		/// </summary>
		void IPagerDataState.SetState(object state)
		{
			// The incoming state replaces queryParams in both branches, so DoFormatClientData
			// later sees its Command entry.
			this.queryParams = (IHashObject)state;

			if (this.queryParams.ContainsKey("turnPage") && Convert.ToBoolean(this.queryParams["turnPage"]))//判断是否进行分配的数据的翻页(而非明细表的翻页)
			{
				this.disQueryParams.CustomerPageIndex = Convert.ToInt32(this.queryParams["currentTransPageIndex"]);
				this.disQueryParams.CustomerPageSize = Convert.ToInt32(this.queryParams["transPageSize"]);
			}
			else
			{
				// Explicit interface members cannot be called by simple name, so this call goes to
				// the inherited SetState rather than back into this method.
				SetState(state);
			}
		}

		#region 客户端数据暂且把这个动态分类的报表变成静态分类的报表: 需要根据 numberFieldCaptions 屏蔽分类项中重复的分类数据,避免重复数据干扰报表的正确性
		/// <summary>
		/// Keeps the source columns, the total columns, "sortno" and the number columns of the
		/// categories on the current page. Every other column is removed from table in place.
		/// </summary>
		private void DoFormatClientData(DataTable table)
		{
			IList<string> keepFields = new List<string>();
			DistributingQueryPagerBaseHelper.SetKeepFields(keepFields, this.sourceTableColumnNames, this.queryParams, disQueryParams.numberFields, numberFieldCaptions);

			//去除重复的分类
			int currentPageIndex = this.disQueryParams.CustomerPageIndex;
			int customerPageSize = this.disQueryParams.CustomerPageSize;
			// The window runs from pageIndex*pageSize up to the next page start. With page 1 and
			// size 5 it covers categories 5 to 9, stopping early at the end of the list.
			for (int i = (currentPageIndex * customerPageSize); i < (currentPageIndex + 1) * customerPageSize; i++)
			{
				if (i >= this.disQueryParams.distributingInfoList.Count) break;
				string distributingInfo = this.disQueryParams.distributingInfoList[i].ToString();
				foreach (KeyValuePair<string, object> de in this.numberFieldCaptions)
				{
					string numField = de.Key.ToString();
					if (this.disQueryParams.numberFields.Contains(numField))
					{
						if (keepFields.Contains(numField + "_" + distributingInfo.ToString()) == false) keepFields.Add(numField + "_" + distributingInfo.ToString());
					}
				}
			}

			//去除不需要显示的列
			DataTable oldTable=table.Clone();
			foreach (DataColumn column in oldTable.Columns)
			{
				if (keepFields.Contains(column.ColumnName) == false) table.Columns.Remove(column.ColumnName);
			}
		}
		#endregion

		/// <summary>
		/// 摘要计算
		/// </summary>
		/// <param name="items"></param>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			// Summary items are added for every category, not only the current page, followed by
			// one total per visible number field.
			foreach (string info in this.disQueryParams.distributingInfoList)
			{
				foreach (KeyValuePair<string, object> de in this.numberFieldCaptions)
				{
					string numField = de.Key.ToString();
					if (this.disQueryParams.numberFields.Contains(numField))
					{
						items.Add(numField + "_" + info.ToString());
					}
				}
			}
			//根据基础信息分类添加对应的摘要项目(总计)
			foreach (KeyValuePair<string, object> de in this.numberFieldCaptions)
			{
				string numField = de.Key.ToString();
				if (this.disQueryParams.numberFields.Contains(numField))
				{
					items.Add(numField + "_合计");
				}
			}
		}

		/// <summary>
		/// 扩展列的标题
		/// </summary>
		/// <param name="info"></param>
		public void ExpandColumn(ColumnExpandInfo info)
		{
			// Its return value is not used here.
			this.GetQueryData();

			info.Name = "Customer";
			int currentPageIndex = this.disQueryParams.CustomerPageIndex;
			int customerPageSize = this.disQueryParams.CustomerPageSize;
			// A report gets every category, as page 0 with a page size equal to the category
			// count; an empty list gives no columns.
			if (IsReporting)
			{
				currentPageIndex = 0;
				customerPageSize = this.disQueryParams.distributingInfoList.Count;
			}

			for (int i = (currentPageIndex * customerPageSize); i < (currentPageIndex + 1) * customerPageSize; i++)
			{
				if (i >= this.disQueryParams.distributingInfoList.Count) break;
				this.SetExpandColumnInfo(info, i);
			}
		}
		/// <summary>
		/// Adds one caption per category, resolved from base info or "其他". Under it, each visible
		/// number field gets a data field named field_category, matching the helper's columns, and
		/// a report field named caption_fieldCaption.
		/// </summary>
		private void SetExpandColumnInfo(ColumnExpandInfo info, int i)
		{
			string distributingInfo = this.disQueryParams.distributingInfoList[i].ToString();
			string captionsName = DistributingQueryPagerBaseHelper.GetBaseInfoDisplayField(this.distributingTypeName, distributingInfo).ToString();
			info.Captions.Add(captionsName);

			foreach (KeyValuePair<string, object> de in this.numberFieldCaptions)
			{
				string numField = de.Key.ToString();
				if (this.disQueryParams.numberFields.Contains(numField) == false) continue;
				info.DataFields.Add(numField + "_" + distributingInfo.ToString());
				string reportCaptions = de.Value.ToString();
				info.ReportFields.Add(captionsName + "_" + reportCaptions);
			}
		}
	}
}
