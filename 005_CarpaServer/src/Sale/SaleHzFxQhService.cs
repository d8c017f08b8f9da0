/*
 * Serves a login-only sales distribution report. A nested pager data source runs
 * Web_Saledistributing, then changes the returned table in place: it adds a leaf flag and a
 * display copy of the area column, formats numbers by row kind and reads the customer count from
 * the total row. The same table then drives DoSum, AddSummaryItems and ExpandColumn, so DoQuery
 * has to run on this instance before them. The dynamic customer columns start at index 4 and end
 * before the two columns that DoQuery adds.
 */
using System;
using System.Data;
using System.Web.Security;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleHzFxQhService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["SaleHzFxQhDataSource"] = new SaleHzFxQhDataSource(PageParams);
        }

        [Serializable]
        public class SaleHzFxQhDataSource : XWSpPagerDataSource, IPagerDataColumnExpand, IPagerDataSourceSupportsShowAll
        {
            /// <summary>
            /// Not serialized, so after deserialization the table is null until DoQuery runs again.
            /// </summary>
            [NonSerialized]
            private DataTable table;
            /// <summary>
            /// Set by DoQuery from the row count and reported as the item count by DoSum.
            /// </summary>
            public int intBillCount = 0;//记录单据查询的张数
            public int sumCount = 0;
            /// <summary>
            /// Index of the first customer column. NextColumns is also called with this value as
            /// its number of decimal places.
            /// </summary>
            private const int cCustomerColumnStartIndex = 4;
            

            #region 构造函数

            /// <summary>
            /// Fixes flag 1, page size 10 and page 1 in the procedure parameters, whatever paging
            /// the pager asks for.
            /// </summary>
            public SaleHzFxQhDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                FieldNameIgnoreCase = false;
                queryParams = pageParams;
                queryParams["OperatorID"] = UserInfo.UserID;
                queryParams["flag"] = "1";
                queryParams["intPageSize"] = 10;
                queryParams["mPageNo"] = 1;
                // btypeid carries a mode code chosen from the BtypeAll setting, not an actual unit
                // ID: "00001" when it is off, "00000" when it is on.
                if (!UserConfig.BtypeAll)
                {
                    queryParams["btypeid"] = "00001";
                }
                else
                {
                    queryParams["btypeid"] = "00000";
                }
            }
            #endregion
            /// <summary>
            /// first and count are ignored; the procedure pages by itself through intPageSize and
            /// mPageNo.
            /// </summary>
            protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
            {
                table = dbHelper.ExecuteProcedure("Web_Saledistributing", queryParams);
                string s1 = "";
                string s2 = "";
                string s3 = "";//btypeid
                string s4 = "";
                table.Columns.Add("sonnum", typeof(int));
                table.Columns.Add("n片区", typeof(string));
                foreach (DataRow row in table.Rows)
                {
                    // Rows whose area is one of the three summary labels get sonnum 0. Other rows
                    // get 1 when GetBaseSonTypeId finds no child IDs for that area, and 0
                    // otherwise.
                    if ((row["片区"].ToString() != "合计") && (row["片区"].ToString() != "比例(%)") && (row["片区"].ToString() != "单价"))
                    {
                        s3 = row["btypeid"].ToString();
                        row["sonnum"] = (AppUtils.GetBaseSonTypeId("btype", row["片区"].ToString(), " and 1=1") == "" ? 1 : 0);
                        s4 = s3;
                    }
                    else
                    {
                        row["sonnum"] = 0;
                    }
                    // n片区 blanks an area that repeats the row above, so areas A, A, B display as
                    // "A", "", "B".
                    s1 = row["片区"].ToString();
                    row["n片区"] = (s1 == s2 ? "" : s1);
                    s2 = s1;
                    if (row["片区"].ToString() == "合计")
                    {
                        // The total row's btypeid column holds the customer count that
                        // AddSummaryItems reports.
                        sumCount = Convert.ToInt32(row["btypeid"]);
                    }
                    // Ratio rows and quantity rows are formatted to four decimal places and amount
                    // rows to two; other rows keep their raw values.
                    if (AppUtils.ListContains("比例(%),比率(%),比例(%)", row["项目"].ToString().Trim()))
                    {
                        NextColumns(row, cCustomerColumnStartIndex);
                    }
                    if (row["项目"].ToString().Trim() == "数量")
                    {
                        NextColumns(row, cCustomerColumnStartIndex);
                    }
                    if (row["项目"].ToString().Trim() == "金额")
                    {
                        NextColumns(row, 2);
                    }
                }
                // Five rows are treated as fixed and every three of the rest as one bill. For
                // example, 17 rows give (17 - 5) / 3 = 4. With five rows or fewer the count stays
                // 0.
                if (table.Rows.Count > 5)
                    intBillCount = (table.Rows.Count - 5) / 3;

                return table;

            }

            /// <summary>
            /// 格式化一行数据中的各数值列
            /// </summary>
            /// <param name="row">数据行</param>
            /// <param name="i">保留的小数位数</param>
            private void NextColumns(DataRow row, int i)
            {
                // Only columns that IsBool accepts are rewritten, as strings, so key and label
                // columns and empty cells keep their values.
                foreach (DataColumn column in table.Columns)
                {
                    if (IsBool(row, column))
                    {
                        row[column] = AppUtils.FormatNumberZero(row[column], i).ToString();
                    }
                }
            }

            /// <summary>
            /// True only for a column that is not one of the six ID or label columns and whose cell
            /// in this row is not empty.
            /// </summary>
            private static bool IsBool(DataRow row, DataColumn col)
            {
                return (col.Caption != "id") && (col.Caption != "n片区") && (col.Caption != "sonnum") && (col.Caption != "btypeid") && (col.Caption != "片区") &&
                    (col.Caption != "项目") && (row[col].ToString() != "");
            }

            /// <summary>
            /// No sums are computed; the result is empty and only the bill count from the last
            /// DoQuery is reported.
            /// </summary>
            protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
            {
                IHashObject result = new HashObject();
                itemCount = intBillCount;
                return result;
            }

            /// <summary>
            /// sumCount is already an int, and stays 0 when the result has no total row.
            /// </summary>
            public override void AddSummaryItems(SummaryItemCollection items)
            {
                items.Add("_customercount", Convert.ToInt32(sumCount));
            }

            /// <summary>
            /// Exposes the customer columns as one expandable group. The bound Count - 2 leaves out
            /// the sonnum and n片区 columns added at the end by DoQuery; for example, 10 columns give
            /// indexes 4 to 7.
            /// </summary>
            public void ExpandColumn(ColumnExpandInfo info)
            {
                info.Name = "Customer";
                for (int i = cCustomerColumnStartIndex; i < table.Columns.Count - 2; i++)
                {
                    string name = table.Columns[i].ColumnName;
                    info.Captions.Add(name);
                    info.DataFields.Add(name);
                }

            }

        }



    }
}
