/*
 * Feeds a paged department-fee report. DoQuery hands the work to DePartFeeRptDataSourceHelper and
 * keeps the result table. The summary and column-expansion hooks then walk the inner columns of
 * the queried data. Every column between the first and the last is treated as one account, and
 * ExpandColumn turns each one into a caption by looking up the account's full name.
 */
namespace CarpaServer.Account
{
    using System;
    using System.Data;
    using Galbenia.XiWa.Script;
    using Galbenia.Web.Script;
    using Galbenia.Web;

    [Serializable]
    public class DePartFeeRptDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Holds the table returned by the latest DoQuery call.
        /// </summary>
        private DataTable dt;

        public DePartFeeRptDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            base.queryParams = pageParams;
            // Adds empty btypeid and etypeid entries, so those keys exist in the query parameters
            // before any query runs.
            base.queryParams.Add("btypeid","");
            base.queryParams.Add("etypeid","");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DePartFeeRptDataSourceHelper helper = new DePartFeeRptDataSourceHelper(dbHelper);            
            dt = helper.DoQuery(base.queryParams);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Total");
            if (base.QueryData.Columns.Count > 1)
            {
                DataTable queryData = base.QueryData;
                // Visits columns 1 through TableColumnCount - 2, which skips the first and last
                // columns; with a count of 5 that is indexes 1, 2 and 3.
                for (int i = 1; i < (base.TableColumnCount - 1); i++)
                {
                    string columnName = queryData.Columns[i].ColumnName;
                    items.Add(columnName);
                }
            }
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            if (base.QueryData.Columns.Count > 1)
            {
                DataTable queryData = base.QueryData;
                info.Name = "ExpandColumn";
                int num = 0;
                for (int i = 1; i < (base.TableColumnCount - 1); i++)
                {
                    string columnName = queryData.Columns[i].ColumnName;
                    // A column is skipped when its raw column name already appears among the
                    // captions. Each new column adds the looked-up full name as its caption and
                    // the column name as its data field, which keeps the two lists aligned by
                    // position.
                    if (info.Captions.Contains(columnName))
                    {
                        continue;
                    }
                    // Each call opens its own DbHelper and runs one query, so this costs one
                    // database round trip per expanded column.
                    string atypename=GetAtypeName(columnName);
                    info.Captions.Add(atypename);
                    num++;
                    info.DataFields.Add(columnName);
                }
            }
        }

        private string GetAtypeName(string AtypeId)
        {
            // Drops the first three characters of the column name to get the account id; for
            // example, a column named abc00012 gives 00012.
            string atypeid = AtypeId.Substring(3,AtypeId.Length-3);
            IHashObjectList list;
            string sql, branchid;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A ctypeid that starts with 00004 is used as the branch as is; any other ctypeid
                // falls back to 0000100001.
                branchid = queryParams["ctypeid"].ToString().Substring(0,5) == "00004" ? queryParams["ctypeid"].ToString() : "0000100001"; 
                // Single quotes in both values are doubled so that each value stays inside its SQL
                // literal.
                sql = "select distinct fullname from atype where typeid = '" + atypeid.Replace("'", "''") + "' AND branchid = '" + branchid.Replace("'", "''") + "' AND Deleted=0";
                list = dbHelper.Select(sql);
            }
            // Falls back to the bare account id when no matching row is found.
            string name = (list != null && list.Count > 0) ? list[0]["fullname"].ToString() : atypeid;
            return name;
        }
    }
}
