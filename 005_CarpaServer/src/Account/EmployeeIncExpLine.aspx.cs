/*
 * Builds an income or expense report with a variable set of value columns, grouped by department,
 * unit, area or employee as chosen by dbname. The service sets titles and which grouping column is
 * visible, then hands the page parameters to QueryPTypeSaleLinePagerSource. That source picks one
 * of four procedures by dbname and switches to flag 1 with a very large column page when printing
 * or exporting. It also adds the value columns to the summary and expands the dynamic columns into
 * a "Customer" column group. AddSummaryItems and ExpandColumn both read QueryData, so they depend
 * on a query having run first.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using Carpa;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmployeeIncExpLineBaseService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string startDateStr = AppUtils.DateToStr(PageParams["startdate"]);
            string endDateStr   = AppUtils.DateToStr(PageParams["enddate"]);

            string type = PageParams["type"].ToString();
            string dbname = PageParams["dbname"].ToString();

            // The pager source keeps a reference to PageParams and writes into it, so its
            // constructor changes what PageParams holds afterwards; type and dbname are read
            // above, before that happens.
            this.Context["saleDisDataSource"] = new QueryPTypeSaleLinePagerSource(this.PageParams);

            this.Context["startdate"]        = startDateStr;
            this.Context["enddate"]      = endDateStr;         
            
            this.Context["type"]          = type;

            this.Context["title"]         = (PageParams["type"].ToString() == "income") ? "收入" : "费用支出";

            string atypeTitle = string.Empty;

            bool  departVisible = false;
            bool  bVisible = false;
            bool  aVisible = false;
            bool  eVisible = false;
            // Each known dbname sets a caption and exactly one visibility flag; an unknown value
            // leaves the caption empty and all four flags false.
            switch (dbname)
            {
                case "department":
                    atypeTitle = "部门";
                    departVisible = true;
                    break;
                case "btype":
                    atypeTitle = "单位";
                    bVisible = true;
                    break;
                case "areatype":
                    atypeTitle = "地区";
                    aVisible = true;
                    break;
                case "employee":
                    atypeTitle = "职员";
                    eVisible = true;
                    break;
            }
            this.Context["atypeTitle"]       = atypeTitle;
            this.Context["dbname"]           = dbname;
            this.Context["aVisible"] = aVisible;
            this.Context["bVisible"] = bVisible;
            this.Context["dVisible"] = departVisible;
            this.Context["eVisible"] = eVisible;
            // mxVisible is true only for employee and btype; QPVisible also requires productName
            // "QP".
            this.Context["mxVisible"] = ((dbname=="employee" || dbname=="btype") ? true : false);
            this.Context["QPVisible"] = AppUtils.productName == "QP" && dbname == "employee";
        }


    }

    

    [Serializable]
    public class QueryPTypeSaleLinePagerSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public QueryPTypeSaleLinePagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // Initial column paging is page 1 with 10 columns per page; DoQuery replaces these
            // when reporting.
            queryParams["nPageCol"] = 1;
            queryParams["nPageColSize"] = 10;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["OperatorID"] = UserInfo.UserID;
            // QueryType is 0 for type "income" and 1 for anything else, matching the title choice
            // in the service.
            queryParams["QueryType"] = (queryParams["type"].ToString() == "income" ? 0 : 1);

            // An atypeid of "0000" is cleared to empty, which the count queries in AddSummaryItems
            // treat as no atypeid filter.
            if (queryParams["atypeid"].ToString() == "0000")
            {
                queryParams["atypeid"] = "";
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;

            DataTable dt = new DataTable();
            if (this.IsReporting)
            {
                // Any failure in the reporting query is rethrown as one message about the
                // printable column limit, without the original exception attached.
                try
                {
                    queryParams["flag"] = 1;  // 导出Excel或者打印  不执行 求一页的总计、求所以的总计 存储过程部分  （nToatlRow）
                    queryParams["nPageCol"] = 1;
                    queryParams["nPageColSize"] = 14000000;

                    // Both branches pick the same procedure by dbname; an unrecognized dbname
                    // matches no case and returns the empty DataTable created above.
                    switch (queryParams["dbname"].ToString())
                    {
                        case "areatype": dt = AppUtilsFunction.ExecuteProcedure("Web_AreaIncExpLineQuery", queryParams); break;
                        case "btype":   dt = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeExpenseLine", queryParams); break;
                        case "department": dt = AppUtilsFunction.ExecuteProcedure("Web_DepartmentIncExpLineQuery", queryParams); break;
                        case "employee": dt = AppUtilsFunction.ExecuteProcedure("Web_EmployeeIncExpLineQuery", queryParams); break;
                    }
                }
                catch (Exception exx) { throw new Exception("超过可打印的最大列数256！"); }
            }
            else
            {
                queryParams["flag"] = 0;

                switch (queryParams["dbname"].ToString())
                {
                    case "areatype": dt = AppUtilsFunction.ExecuteProcedure("Web_AreaIncExpLineQuery", queryParams); break;
                    case "btype":  dt = AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeExpenseLine", queryParams); break;
                    case "department": dt = AppUtilsFunction.ExecuteProcedure("Web_DepartmentIncExpLineQuery", queryParams); break;
                    case "employee": dt = AppUtilsFunction.ExecuteProcedure("Web_EmployeeIncExpLineQuery", queryParams); break;
                }
            }
            return dt;
        }

        /// <summary>
        /// First dynamic column index for on-screen grids; ExpandColumn uses 3 instead when
        /// reporting.
        /// </summary>
        const int cCustomerColumnStartIndex = 6;

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable orig = QueryData;

            // Every column from index 5 up to TableColumnCount becomes a summed item, starting one
            // column before the on-screen expansion start.
            for (int i = 5; i < TableColumnCount; ++i)
            {
                items.Add(orig.Columns[i].ColumnName);
            }

            // Only the first row's atypecount is taken, because the loop breaks after one row.
            int actualTypeCount = 0;
            foreach(DataRow dr in orig.Rows)
            {
                actualTypeCount = Convert.ToInt32(dr["atypecount"]);
                break;
            }

            // With no rows there is no atypecount to read, so the count is recomputed from
            // ac_items. The income or expense SQL is chosen by type, and _customercount is added
            // in either case.
            if (orig.Rows.Count == 0)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("OperatorID", UserInfo.UserID);
                    dbHelper.AddParameter("atypeid", queryParams.GetValue<string>("atypeid", string.Empty));
                    DataRow countRow = (queryParams["type"].ToString() == "income") ? dbHelper.ExecuteFirstRowSQL(Income_SqlString()) : dbHelper.ExecuteFirstRowSQL(Expense_SqlString());
                    actualTypeCount = Convert.ToInt32(countRow["nCount"]);
                }
            }

            items.Add("_customercount", actualTypeCount);
        }

        #region private
        private string Income_SqlString()
        {
            string sqlString = "";

            // With an empty atypeid, this counts leaf (sonnum=0), non-deleted items among those
            // F_BaseGetManDetailATypeSr returns for the operator. Otherwise it counts those items
            // whose nid matches one of the comma-separated atypeid values, without the leaf and
            // deleted conditions.
            if (queryParams.GetValue<string>("atypeid", string.Empty) == string.Empty)
            {
                sqlString = @"SELECT COUNT(ntypeid) AS nCount
                                FROM 
                                (			
                                    SELECT  ntypeid 
                                    FROM    ac_items 
                                    WHERE   ntypeid IN (SELECT ntypeid FROM F_BaseGetManDetailATypeSr(@OperatorID))	
	                                        AND  sonnum=0 
                                            AND  deleted=0
                                )Tmp  ";
                            

            }
            else
            {
                sqlString = @"
                    SELECT  COUNT(ntypeid) AS nCount
                    FROM (
                            SELECT ntypeid 
                            FROM     ac_items 
                            WHERE ntypeid IN (
                                                SELECT a.ntypeid 
                                                FROM F_BaseGetManDetailATypeSr(@OperatorID) a,
                                                    (select * from  dbo.f_split(@atypeid,',')) b
                                                WHERE a.nid=b.a
                                            )
                         )Tmp ";
            }
            return sqlString;
        }

        private string Expense_SqlString()
        {
            string sqlString = "";

            // Same two query shapes as Income_SqlString, using F_BaseGetManDetailATypeFy instead.
            if (queryParams.GetValue<string>("atypeid", string.Empty) == string.Empty)
            {
                sqlString = @"
                      SELECT count(ntypeid) As nCount 
                      FROM(
                            SELECT ntypeid
		                    FROM ac_items 
                            WHERE ntypeid in ( select ntypeid from F_BaseGetManDetailATypeFy(@OperatorID))		
                                  AND  sonnum=0 
                                  AND  deleted=0
                          )Tmp ";

            }
            else
            {
                sqlString = @"
                             SELECT count(ntypeid) As nCount 
                            FROM(
                                    select ntypeid
		                            from ac_items
		                            where ntypeid in ( 	select a.ntypeid 
							                            from F_BaseGetManDetailATypeFy(@OperatorID) a,
								                            (select * from  dbo.f_split(@atypeid,',')) b 
							                            where a.nid=b.a)
                            
                                )Tmp ";
            }
            return sqlString;
        }
        #endregion

        #region IPagerDataColumnExpand Members

        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable orig = QueryData;

            info.Name = "Customer";

            int srcColumnIndex = this.IsReporting ? 3 : cCustomerColumnStartIndex;

            for (int i = srcColumnIndex; i < TableColumnCount; ++i)
            {
                string columnName = orig.Columns[i].ColumnName;
                string columnField = columnName;

                // A column name may carry a '|' suffix: the part before the first '|' becomes the
                // caption and the full name stays as the data field. A '|' at index 0 leaves the
                // name whole, because the test is > 0.
                if (columnName.IndexOf('|') > 0)
                {
                    columnName = columnName.Substring(0, columnName.IndexOf('|'));
                }

                // Captions are deduplicated, so only the first column for each caption is bound.
                // Example: columns A|1, A|2 and B give captions A and B with fields A|1 and B.
                if (info.Captions.Contains(columnName))
                {
                    continue;
                }

                info.Captions.Add(columnName);
                info.DataFields.Add(columnField);
            }
        }

        #endregion
    }
}
