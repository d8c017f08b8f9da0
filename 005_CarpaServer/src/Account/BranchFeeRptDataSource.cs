/*
 * Pages a branch fee report whose columns depend on the query. DoQuery runs
 * BranchFeeRptDataSourceHelper and keeps the table. AddSummaryItems and ExpandColumn both read
 * QueryData, so they rely on a query having run. Both walk the result columns except the first and
 * the last. ExpandColumn turns each of those columns into a display column, captioned with the
 * account full name found by GetAtypeName and bound to the raw column name.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [Serializable]
    public class BranchFeeRptDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Holds the table returned by the latest DoQuery.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Maps account id to full name and is refilled by InsertAtypeHashObject.
        /// </summary>
        private IHashObject SelectAtypeList;

        public BranchFeeRptDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // queryParams is the same object the page passed in, so the blank btypeid and etypeid
            // are written into the page parameters too. The helper reads etypeid from them.
            queryParams.Add("btypeid", "");
            queryParams.Add("etypeid", "");
            SelectAtypeList = new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BranchFeeRptDataSourceHelper helper = new BranchFeeRptDataSourceHelper(dbHelper);
            // The result is stored in dt as well as returned.
            dt = helper.DoQuery(queryParams);

            return dt;
        }

        private void InsertAtypeHashObject()
        {
            // Cleared first so that ids from an earlier atypeid selection do not remain.
            SelectAtypeList.Clear();
            DataTable table;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("atypeid", queryParams["atypeid"].ToString());
                // Reads only the accounts whose typeid is in the set that GetIdStrListTable
                // produces from @atypeid.
                table = dbHelper.ExecuteSQL("Select distinct TypeId,fullname from Atype where typeid in (select GetId from GetIdStrListTable(@atypeid))");
                foreach (DataRow row in table.Rows)
                {
                    // If an id repeats, the later name overwrites the earlier one.
                    SelectAtypeList[row["typeid"].ToString()] = row["fullname"].ToString();
                }
            }
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Total is always requested. Account columns are added only when the result has more
            // than one column.
            items.Add("Total");
            if (this.QueryData.Columns.Count > 1)
            {
                DataTable dt = this.QueryData;
                // With TableColumnCount 5, the loop visits indexes 1, 2 and 3, skipping the first
                // and last columns.
                for (int i = 1; i < this.TableColumnCount - 1; i++)
                {
                    string atypeid = dt.Columns[i].ColumnName;
                    items.Add(atypeid);
                }
            }
        }



        public void ExpandColumn(ColumnExpandInfo info)
        {
            if (this.QueryData.Columns.Count > 1)
            {
                DataTable dt = this.QueryData;
                info.Name = "ExpandColumn";
                int id = 0;
                for (int i = 1; i < this.TableColumnCount - 1; i++)
                {
                    string redloss = dt.Columns[i].ColumnName;
                    // Captions hold display names, so a column is skipped only when its raw name
                    // already appears among them.
                    if (info.Captions.Contains(redloss))
                    {
                        continue;
                    }
                    info.Captions.Add(GetAtypeName(redloss));
                    id++;
                    // The data field stays the raw column name while the caption shows the account
                    // name.
                    info.DataFields.Add(redloss);
                }
            }
        }
        /// <summary>
        /// 获取科目的全名
        /// </summary>
        /// <param name="AtypeId"></param>
        /// <returns></returns>
        private string GetAtypeName(string AtypeId)
        {
            // Drops the first three characters of the column name to get the account id, so a
            // column named abc123 looks up 123. A name shorter than three characters makes
            // Substring throw.
            string typeid = AtypeId.Substring(3, AtypeId.Length - 3);
            IHashObjectList list;
            string sql,branchid;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Uses ctypeid as the branch when it starts with 00004, otherwise the fixed
                // 0000100001. ctypeid must have at least five characters.
                branchid = (queryParams["ctypeid"].ToString().Substring(0, 5) == "00004") ? queryParams["ctypeid"].ToString() : "0000100001";
                dbHelper.AddParameter("typeid", typeid);
                dbHelper.AddParameter("branchid", branchid);
                sql = "select distinct fullname from atype where typeid = @typeid AND branchid = @branchid AND Deleted=0";
                list = dbHelper.Select(sql);
            }
            // Falls back to the bare id when no undeleted account matches, so every column still
            // gets a caption.
            string fullname = (list != null && list.Count > 0) ? list[0]["fullname"].ToString() : typeid;
            return fullname;
        }

        /// <summary>
        /// Reads the undeleted accounts of the resolved branch whose ids are in the atypeid set. A
        /// missing atypeid becomes an empty string. The read runs in a transaction that is rolled
        /// back, with the exception rethrown, on failure.
        /// </summary>
        private DataTable GetColCationCds()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                try
                {
                    string BranchId = (queryParams["ctypeid"].ToString().Substring(0, 5) == "00004") ? queryParams["ctypeid"].ToString() : "0000100001";
                    string Atypeid;
                    if (queryParams.ContainsKey("atypeid"))
                    {
                        Atypeid = queryParams["atypeid"].ToString();
                    }
                    else
                    {
                        Atypeid = "";
                    }
                    dbHelper.AddParameter("branchid", BranchId);
                    dbHelper.AddParameter("atypeid", Atypeid);
                    string sql = "Select distinct TypeId,fullname from Atype where deleted=0 and branchid = @branchid and typeid in (select GetId from GetIdStrListTable(@atypeid))";
                    DataTable table = dbHelper.ExecuteSQL(sql);
                    dbHelper.CommitTransaction();
                    return table;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }


    }
}
