/*
 * Cross-tab data source for the sales distribution detail. Rows are grouped by a composite
 * keykeytype and spread across columns by branchid, showing qty and total per branch. The branch
 * columns are paged ten at a time. The column page index is taken from PageIndex both at
 * construction and whenever the query parameters are set again.
 */
using System;
using Galbenia.Common;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.DbPage;


namespace CarpaServer.SaleSystem
{
    [Serializable]
    [DelayQuery]
    public class USaleDistributeForDetailDataSource : DistributingDbPagerDataSource
    {
        public USaleDistributeForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;//查询条件
            // The procedure does not return keykeytype; DoQuery adds it as a computed column, so
            // KeyField depends on that step.
            KeyField = "keykeytype"; //（必填）需要分组的字段
            DistributingField = "branchid";//（必填）分组合计依据（一般为单据名称），对数据源进行分析，以该字段的内容为分组判断依据，相同则为一组
            ShowFields.Add("qty");       //（必填）（涉及到的）汇总显示的字段
            ShowFields.Add("total");
            AllowSort = false;//将不会自动排序
            DistributingExpandColumnName = "DistributingExpand";//（必填）当前列与数据源中的列名不能重复。该字段是必须添加到数据源中的
            DistributingBaseTypeName = "bctype";//（必填）
            NeedColumnPager = true;
            // Without a PageIndex key, the first column page is shown. A value that is present is
            // parsed with Convert.ToInt32, so non-numeric text throws.
            if (!pageParams.ContainsKey("PageIndex"))
            {
                ColumnPagerIndex = 1;
            }
            else
            {
                ColumnPagerIndex = Convert.ToInt32(pageParams["PageIndex"].ToString());
            }
            ColumnPagerSize = 10;// 设置分页行
        }
        /// <summary>
        /// Repeats the constructor's page-index logic before passing the parameters to the base
        /// class, so a new PageIndex takes effect when the query runs again.
        /// </summary>
        public override void SetQueryParams(IHashObject queryParams)
        {
            if (!queryParams.ContainsKey("PageIndex"))
            {
                ColumnPagerIndex = 1;
            }
            else
            {
                ColumnPagerIndex = Convert.ToInt32(queryParams["PageIndex"].ToString());
            }
             base.SetQueryParams(queryParams);
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USaleDistributeForDetailDataSourceHelper helper = new USaleDistributeForDetailDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryParams);
            DataColumn colCustomer = dt.Columns.Add("keykeytype", typeof(string));
            // The expression joins the three id strings. For example, A1, B2 and 001 give A1B2001,
            // one key for each combination of the three ids.
            colCustomer.Expression = "pctypeid+pstypeid+ptypeid";//添加一个新列，合并多个字段为一个列
            return dt;
        }
        /// <summary>
        /// 添加汇总列
        /// </summary>
        /// <param name="items">项目集合</param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);
        }
    }
}
