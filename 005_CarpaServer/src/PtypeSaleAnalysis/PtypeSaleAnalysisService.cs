/*
 * Serves the brand monthly purchase-sales-stock analysis page. The page service puts a data source
 * into the page context, and that data source runs the Web_PtypeSaleAnalysis procedure with page
 * parameters renamed to the procedure's names. Every returned row gains a formatted copy of
 * yeardata as nyeardata. When the operator lacks the cost-price permission, some rows have their
 * values masked instead. The processed table is kept in a field so that ExpandColumn can read its
 * column names to build headers, so DoQuery must run before ExpandColumn.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Common;

namespace CarpaServer.PtypeSaleAnalysis
{
    [NeedLogin]
    /// <summary>
    /// “品牌进销存月度分析表”界面Service
    /// </summary>
    public class PtypeSaleAnalysisService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["PtypeSaleAnalysisDataSource"] = new PtypeSaleAnalysisDataSource(PageParams);
        }
    }

    /// <summary>
    /// “品牌进销存月度分析表”数据源。
    /// </summary>
    [Serializable]
    public class PtypeSaleAnalysisDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public PtypeSaleAnalysisDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The operator id always comes from the logged-in user, replacing any value sent by
            // the page.
            queryParams["chvOperatorID"] = UserInfo.UserID;
            // The procedure expects chvPTypeID and chvPtTypeID, so the page's ptypeid and pttypeid
            // values are copied under those names.
            queryParams["chvPTypeID"] = queryParams["ptypeid"];
            queryParams["chvPtTypeID"] = queryParams["pttypeid"];
        }
        /// <summary>
        /// The table is not serialized with the data source and is only filled by DoQuery.
        /// </summary>
        [NonSerialized]
        private DataTable table;

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            table = GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Web_PtypeSaleAnalysis", queryParams));
            return table;
        }

        //对datatable进行加工（根据系统设置进行隐藏数据的显示）
        public DataTable GetResultDataTable(DataTable dt)
        {
            //在dt中添加新列
            dt.Columns.Add("nyeardata", typeof(string));
            //循环行
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                //取得当前行
                DataRow row = dt.Rows[i];

                // With the cost-price permission every row is formatted and no row is masked.
                if (Limit.LIMIT_CHECKCOSTPRICE)
                {
                    row["nyeardata"] = AppUtils.FormatNumberZero(row["yeardata"], 2);
                }
                else
                {
                    int lineno;
                    // A null or non-numeric line_no leaves lineno at 0, so that row is formatted
                    // rather than masked.
                    int.TryParse(row["line_no"].ToString(), out lineno);
                    //行编号为3、4、7、10、13时，屏蔽隐藏数据
                    if (lineno == 3 || lineno == 4 || lineno == 7 || lineno == 10 || lineno == 13)
                    {
                        //循环列
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            // Only line_no and item keep their values, compared
                            // case-insensitively; every other column is set to "****", including
                            // the new nyeardata column.
                            if (dt.Columns[j].ColumnName.ToLower() != "line_no" && dt.Columns[j].ColumnName.ToLower() != "item")
                                //使用****替换原来的值
                                row[dt.Columns[j].ColumnName] = "****";
                        }
                    }
                    else
                    {
                        row["nyeardata"] = AppUtils.FormatNumberZero(row["yeardata"], 2);
                    }
                }
            }

            return dt;
        }

        #region IPagerDataColumnExpand 成员

        //设置结果集第0列开始往右的抬头栏显示内容
        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            //设置抬头栏内容开始索引
            const int cCustomerColumnStartIndex = 3;
            // Columns before index 3 never become headers. For example, with columns
            // a,b,c,d,e,nyeardata the captions and data fields are d and e, because nyeardata is
            // skipped.
            for (int i = cCustomerColumnStartIndex; i < table.Columns.Count; i++)
            {

                string cName = table.Columns[i].ColumnName;
                if(cName == "nyeardata")
                {
                    continue;
                }

                info.Captions.Add(cName);
                info.DataFields.Add(cName);
            }
        }

        #endregion
    }
}
