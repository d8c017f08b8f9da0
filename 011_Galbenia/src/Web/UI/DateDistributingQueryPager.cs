/*
 * Builds a distribution report from another pager's rows, with one group of columns per date range
 * in dateList. The constructor copies the source pager's current view and loads the grid settings
 * into DistributingQueryParams. DoQuery passes those settings to DateDistributingQueryPagerHelper,
 * which builds a table with "{field}_{rangeName}" columns and "{field}_合计" total columns. Date
 * ranges are paged on the client: SetState with a true turnPage sets the page index and size.
 * ExpandColumn and DoFormatClientData then show only that page's ranges. When reporting, all
 * ranges are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using Galbenia.Web;

using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 用于日期的分布报表数据源
    /// </summary>
    [Serializable]
    public class DateDistributingQueryPager : XWDbPagerDataSource ,
        IPagerDataColumnExpand, IPagerDataState
    {

        /// <summary>
        /// The copied table is not serialized. It is only read in the constructor, where its column
        /// names are saved.
        /// </summary>
        [NonSerialized]
        private DataTable sourceTable;
        private string pagerId;
        private string dateField;
        /// <summary>
        /// Each item is an IHashObject whose "name" value becomes a column suffix. The list order
        /// sets the order of the column pages.
        /// </summary>
        private IList dateList;
        /// <summary>
        /// Keys are numeric field names and values are their captions. Iterating this hash sets the
        /// order of the columns. Only keys that also appear in numberFields produce columns.
        /// </summary>
        private IHashObject numberFieldCaptions;

        /// <summary>
        /// 基础汇总数值列
        /// </summary>
        internal IList BaseSummaryFields;
        /// <summary>
        /// Saved at construction so that DoFormatClientData still has the source column names after
        /// deserialization, when sourceTable is no longer kept.
        /// </summary>
        private ArrayList sourceTableColumnNames;
        private DistributingQueryParams disQueryParams = new DistributingQueryParams();


        /// <summary>
        /// 初始化 <see cref=" DateDistributingQueryPager"/>  类的新实例。
        /// </summary>
        public DateDistributingQueryPager(string pagerId, IHashObject gridInfo, IList dateList, string dateField, string connectriongString)
            : base(connectriongString)
        {
            this.NeedRequeryWhenReporting = false;
            // The pager found under pagerId must be an XWDbPagerDataSource. DefaultView.ToTable
            // copies only the rows that pass the view's current filter, in the view's sort order.
            XWDbPagerDataSource dataSource = (XWDbPagerDataSource)DbPagerInfo.GetPagerDataSource(pagerId);
            this.sourceTable = dataSource.QueryData.DefaultView.ToTable();
            this.pagerId = pagerId;

            this.numberFieldCaptions = (HashObject)gridInfo["numberFields"];
            this.BaseSummaryFields = (IList)gridInfo["summaryFields"];
            this.dateList = dateList;
            this.dateField = dateField;

            this.disQueryParams.distributingDataField = dateField;
            // This is the same "summaryFields" list that BaseSummaryFields holds, so both names
            // refer to one list.
            this.disQueryParams.numberFields = (IList)gridInfo["summaryFields"];
            this.disQueryParams.numberFieldCaptions = this.numberFieldCaptions;
            this.disQueryParams.baseInfoFields = (HashObject)gridInfo["baseInfoFields"];
            this.disQueryParams.baseInfoKeyFields = (HashObject)gridInfo["baseInfoKeyFields"];
            this.disQueryParams.otherColumnsFields = (IList)gridInfo["otherColumnFields"];
            this.disQueryParams.dateColumnsFields = (IList)gridInfo["dateColumnsFields"];

            this.sourceTableColumnNames = DistributingQueryPagerBaseHelper.GetTableColumnNames(this.sourceTable);

            // These seed queryParams with column paging on, page 0 and five date ranges per page.
            // The CustomerPageIndex and CustomerPageSize used for display are set only by
            // SetState.
            this.queryParams["turnPage"] = true;
            this.queryParams["currentTransPageIndex"] = 0;
            this.queryParams["transPageSize"] = 5;
        }


        /// <summary>
        /// 执行查询,返回要显示的数据。
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built on every query from the current disQueryParams and dateList.
            DateDistributingQueryPagerHelper doHelper = new DateDistributingQueryPagerHelper(pagerId, this.disQueryParams, this.dateList, this.dateField);
            return doHelper.GetDistributingDataSource();
        }

        /// <summary>
        /// 根据起始位置和记录数,获取查询结果.
        /// </summary>
        public override object GetItemList(int first, int count)
        {
            // Works on a separate table so that removing columns in DoFormatClientData leaves the
            // table returned by GetQueryData unchanged.
            DataTable resultTable = this.GetQueryData().DefaultView.ToTable().Copy();
            // Reports keep every date column; only the client view is narrowed to the current
            // column page.
            if (!base.IsReporting)
            {
                this.DoFormatClientData(resultTable);
            }

            return DbHelper.DataTableToItemList(resultTable, first, count);
        }


        /// <summary>
        /// 重新按照列顺序显示
        /// </summary>
        private void DoFormatClientData(DataTable table)
        {
            // keepColumns starts with the columns that SetKeepFields picks from the source column
            // names and query settings. Then one column is added per number field for each date
            // range on the current page. For example, with page index 1, page size 5 and seven
            // ranges, i runs from 5 and stops after 6, so only the last two ranges are kept.
            IList<string> keepColumns = new List<string>();

            DistributingQueryPagerBaseHelper.SetKeepFields(keepColumns, this.sourceTableColumnNames, this.queryParams, this.disQueryParams.numberFields, this.numberFieldCaptions);

            int pageIndex = this.disQueryParams.CustomerPageIndex;
            int pageSize = this.disQueryParams.CustomerPageSize;
            for (int i = pageIndex * pageSize; i < (pageIndex + 1) * pageSize; i++)
            {
                if (i >= this.dateList.Count)
                {
                    break;
                }
                IHashObject curDate = (IHashObject)this.dateList[i];
                var name = curDate["name"].ToString();
                var fieldName = "";
                foreach (KeyValuePair<string, object> item in this.numberFieldCaptions)
                {
                    fieldName = item.Key.ToString() ;
                    if (this.disQueryParams.numberFields.Contains(fieldName))
                    {
                        keepColumns.Add(string.Format("{0}_{1}", fieldName, name));
                    }
                }
            }

            #region 删除多余的列
            // The loop walks a clone's columns because removing columns from the collection being
            // enumerated would throw an InvalidOperationException.
            var newTable = table.Clone();
            foreach (DataColumn dataColumn in newTable.Columns)
            {
                if (!keepColumns.Contains(dataColumn.ColumnName))
                {
                    // The "rowlevel" and "isexpanded" columns are always kept, even when they are
                    // not listed.
                    if (!(dataColumn.ColumnName == "rowlevel" || dataColumn.ColumnName == "isexpanded"))
                    {
                        table.Columns.Remove(dataColumn.ColumnName);
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// 用于设置属性或状态。
        /// </summary>
        void IPagerDataState.SetState(object state)
        {
            // The whole state replaces queryParams before the check, so later paging and
            // keep-field logic read this new state.
            this.queryParams = (IHashObject)state;
            // Only state whose "turnPage" value is true is treated as a column page turn.
            if (this.queryParams.ContainsKey("turnPage") && Convert.ToBoolean(this.queryParams["turnPage"]))
            {
                // Convert.ToInt32 accepts either numbers or numeric strings from the client state.
                // The return skips the ordinary state handling for column page turns.
                this.disQueryParams.CustomerPageIndex = Convert.ToInt32(this.queryParams["currentTransPageIndex"]);
                this.disQueryParams.CustomerPageSize = Convert.ToInt32(this.queryParams["transPageSize"]);
                return;
            }
            // A state without a true turnPage goes through the ordinary SetState and leaves the
            // column page unchanged.
            this.SetState(state);
        }

        /// <summary>
        /// 重写父类,把相关分组汇总字段,添加到汇总集合里
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {

            // Summary items are registered for every date range, not only the current page,
            // followed by one total per number field. For example, two fields and three ranges
            // give six items plus two "_合计" items.
            foreach (IHashObject curDate in this.dateList)
            {
                string name = curDate["name"].ToString();
                var fieldName = "";
                foreach (KeyValuePair<string, object> item in this.numberFieldCaptions)
                {
                    fieldName = item.Key.ToString();
                    if (this.disQueryParams.numberFields.Contains(fieldName))
                    {
                        items.Add(fieldName + "_" + name);
                    }
                }
            }
            var fieldNames = "";
            foreach (KeyValuePair<string, object> item in this.numberFieldCaptions)
            {
                fieldNames = item.Key.ToString();
                if (this.disQueryParams.numberFields.Contains(fieldNames))
                {
                    items.Add(fieldNames + "_合计");
                }
            }
        }


        /// <summary>
        /// Describes the visible column group. There is one caption per date range on the page.
        /// DataFields use "{field}_{range}" names. ReportFields use "{range}_{caption}", falling
        /// back to the field name when it has no caption. For example, field qty with caption
        /// Quantity and range 2024年01月 gives qty_2024年01月 and 2024年01月_Quantity. When reporting,
        /// page 0 with a size equal to the whole list covers every range.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            int pageIndex = this.disQueryParams.CustomerPageIndex;
            int pageSize = this.disQueryParams.CustomerPageSize;
            if (this.IsReporting)
            {
                pageIndex = 0;
                pageSize = this.dateList.Count;
            }
            for (int i = pageIndex * pageSize; i < (pageIndex + 1) * pageSize; i++)
            {
                if (i >= this.dateList.Count)
                {
                    return;
                }
                IHashObject curDate = (IHashObject)this.dateList[i];
                var name = curDate["name"].ToString();
                info.Captions.Add(name);
                var fieldName = "";
                foreach (KeyValuePair<string, object> item in this.numberFieldCaptions)
                {
                    fieldName = item.Key.ToString();
                    if (this.disQueryParams.numberFields.Contains(fieldName))
                    {
                        info.DataFields.Add(string.Format("{0}_{1}", fieldName, name));
                        string reportName = numberFieldCaptions.GetValue<string>(fieldName) ?? fieldName;
                        info.ReportFields.Add(string.Format("{0}_{1}", name, reportName));
                    }
                }
            }
        }


    }
}
