/*
 * Builds the customer product sales analysis grid. Initialize gives the page a
 * PtypeBuyAnalysisDataSource. Its DoQuery runs Web_PtypeBuyAnalysis with the page parameters and
 * the current user, post-processes the table and keeps it in a field. The grid then calls
 * ExpandColumn, which turns the later columns into dynamic Customer columns. ExpandColumn
 * therefore needs DoQuery to have run first on the same instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.PtypeBuyAnalysis
{
    /// <summary>
    /// 商品销售分析-客户商品销售情况
    /// </summary>
    [NeedLogin]
    public class PtypeBuyAnalysisService : PageService
    {
        /// <summary>初始化</summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Context["PtypeBuyAnalysisDataSource"] = new PtypeBuyAnalysisDataSource(PageParams);
        }
    }

    /// <summary>
    /// 客户商品销售情况 数据端
    /// </summary>
    [Serializable]
    public class PtypeBuyAnalysisDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        // 动态列开始位置下标（0-based）
        private const int cCustomerColumnStartIndex = 3; // 动态列开始位置下标（0-based）
        // 查询结果表
        [System.NonSerialized]
        private DataTable table;

        public PtypeBuyAnalysisDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["operatorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            table = GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Web_PtypeBuyAnalysis", queryParams));
            return table;
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            // nyeardata is a string column so that it can hold formatted text or a mask.
            dt.Columns.Add("nyeardata", typeof(string));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // Users allowed to see cost prices get yeardata formatted to 2 decimals in
                // nyeardata. For other users, rows with line_no 2, 4, 6 or 8 have every column
                // except line_no and item overwritten with ****.
                if (Limit.LIMIT_CHECKCOSTPRICE)
                {
                    dr["nyeardata"] = AppUtils.FormatNumberZero(dr["yeardata"], 2);
                }               
                else
                {
                    int iLine = 0;
                    // A line_no that does not parse leaves iLine at 0, so that row is not masked.
                    int.TryParse(dr["line_no"].ToString(), out iLine);
                    if (iLine == 2 || iLine == 4 || iLine == 6 || iLine == 8)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            if (dt.Columns[j].ColumnName.ToLower() != "line_no" && dt.Columns[j].ColumnName.ToLower() != "item")
                                dr[dt.Columns[j].ColumnName] = "****";
                        }
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 实现处理动态列的展开信息的处理函数
        /// </summary>
        /// <param name="info">动态列信息</param>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            // Starting at index 3 skips the fixed leading columns, and nyeardata is excluded. For
            // example, columns c0, c1, c2, A, B, nyeardata yield the captions A and B.
            for (int i = cCustomerColumnStartIndex; i < table.Columns.Count; i++)
            {
                string columnName = table.Columns[i].ColumnName;
                if (columnName == "nyeardata")
                    continue;
                info.Captions.Add(columnName);
                info.DataFields.Add(columnName);
            }
        }
    }
}
