/*
 * Feeds the order-total chart query page. Initialize puts the chosen assist types (choose=1), at
 * most one ptypeattribute row and a paging data source into the page context. The data source's
 * DoQuery hands the page parameters to the helper, which binds them as arguments of the
 * FZSaleMonthChar procedure and returns its table. ExpandColumn then labels the first three
 * columns after the leading one, and AddSummaryItems names the columns to total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.BillCenter
{
    public class QueryOrderPTotalListForCharService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["xmsource"] = GetAssistType();
            Context["ptypeattribute"] = GetPtypeUsingAssistType();
            Context["QueryOrderPTotalListForCharDataSource"] =new QueryOrderPTotalListForCharDataSource(PageParams);
            Context["Params"] = PageParams;

        }
        private IHashObjectList GetAssistType()
        {
            string sql = "select * from dbo.AssistType where choose=1";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList ds = dbHelper.Select(sql);

                return ds;
            }

        }
        private IHashObjectList GetPtypeUsingAssistType()
        {
            // top 1 yields at most one row, so the list is either empty or holds a single ptypeid.
            string sql = "select top 1 ptypeid from ptypeattribute ";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList ds = dbHelper.Select(sql);

                return ds;
            }

        }


    }

    [Serializable]
    public class QueryOrderPTotalListForCharDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public QueryOrderPTotalListForCharDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is the page's own parameter object, so the default mode the helper
            // writes into it also appears in PageParams.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QueryOrderPTotalListForCharDataSourceHelper dh = new QueryOrderPTotalListForCharDataSourceHelper(dbHelper);
            return dh.DoQuery(queryParams);
        }

        #region IPagerDataColumnExpand 成员

        /// <summary>
        /// Describes up to three expanded columns, at indexes 1 to 3 of QueryData; index 0 is
        /// skipped, and the loop returns once index 3 is done, so any further columns get no
        /// caption.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable dt = QueryData;

            info.Name = "Customer";

            int j;

                for (j = 1; j < dt.Columns.Count; j++)
                {
                    string ColName = dt.Columns[j].Caption.ToString();
                    if (j == 1)
                    {
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {

                            // The first expanded column is captioned with the TypeName of an
                            // assist type chosen by the last character of the column caption: a
                            // caption ending in "2" reads the AssistType row with TypeID 2.
                            IHashObject dr = dbHelper.SelectFirstRow("SELECT  TypeName from AssistType where choose=1 AND TypeID=" + ColName.Substring(ColName.Length-1,1) + " ");
                            info.Captions.Add(dr["typename"].ToString());
                            info.DataFields.Add(ColName);
                        }
                    }
                    else
                    {
                        // Columns 2 and 3 take fixed labels from _GetShowName.
                        info.Captions.Add( _GetShowName(ColName));
                        info.DataFields.Add(ColName);
                        
                    }

                    if (j == 3)return;
                }

        }
        #endregion

        /// <summary>
        /// Maps "qty" and "total" to their display labels and everything else to "defaultName"; the
        /// dictionary uses the default comparer, so matching is case-sensitive.
        /// </summary>
        private string _GetShowName(string colname)
        {
            IDictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("qty", "订货数量");
            dic.Add("total", "订货金额");
            

            string showName = "";

            if (!dic.TryGetValue(colname, out showName))
            {
                showName = "defaultName";
            }

            return showName;
        }

        /// <summary>
        /// Asks the pager to total the qty and Total columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
        }
    }

    public class QueryOrderPTotalListForCharDataSourceHelper
    {
        DbHelper dbHelper;

        public QueryOrderPTotalListForCharDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Binds every procedure argument by name in one pass, then runs FZSaleMonthChar and
        /// returns its result table unchanged.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing mode defaults to "attrib1", and the default is written back into
            // queryParams so later calls see it too.
            if (!queryParams.ContainsKey("mode"))
            {
                queryParams["mode"] = "attrib1";
            }
            dbHelper.AddParameter("cMode",queryParams["mode"].ToString());
            // These arguments are fixed for this report and do not depend on the page parameters.
            dbHelper.AddParameter("lMode", 2);
            dbHelper.AddParameter("szAtypeId", "0000100001");
            // ptypeid, btypeid, etypeid, ktypeid, StartDate, Enddate and the otypeid keys are read
            // without a ContainsKey check, unlike mode and dtypeid.
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBtypeId", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("szInputno", "");
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndData", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("szKtypeIdOut", "");
            dbHelper.AddParameter("ifjs", 0);
            dbHelper.AddParameter("priceMode", "0");
            // An empty otypeidN means no filter and is sent as -1; otherwise the raw value is
            // passed, so otypeid3 "" gives attrib3 = -1.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
            // For the assist type IDs the no-filter value is "0" instead of "": otypeParentId2 "0"
            // gives Assist2TypeID = -1.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            // dtypeid is optional and is sent as "" when absent.
            dbHelper.AddParameter("deptid", queryParams.ContainsKey("dtypeid") ? queryParams["dtypeid"].ToString() : "");
            DataTable dtSortList = dbHelper.ExecuteProcedure("FZSaleMonthChar");
            
            return dtSortList;

        }

    }
}
