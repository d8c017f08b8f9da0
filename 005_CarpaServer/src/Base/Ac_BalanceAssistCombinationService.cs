/*
 * Page service for an account balance report broken down by a pair of auxiliary dimensions.
 * Initialize calls DataBind, which writes caption values (account name, branch, period range,
 * currency name, amount kind) and a pager data source into Context. The data source's DoQuery
 * defaults the page parameters, runs WEB_AcAssistCombinationQuery and passes the table to
 * CountSum. CountSum appends a 小计 row-total column and records the value column names.
 * AddSummaryItems reads those names, so it yields items only after CountSum has run on a table
 * without a "back" column.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace CarpaServer.Base
{
    /// <summary>
    /// 辅助核算下的科目余额表
    /// </summary>
    [NeedLogin]
    public class Ac_BalanceAssistCombinationService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // DataBind runs after base initialization, once each time the page is initialized.
            DataBind();
        }

        public int num;

        public void DataBind()
        {
            using (DbHelper DB = AppUtils.CreateDbHelper())
            {
                DB.AddParameter("@atypeid", PageParams["atypeid"]);
                DB.AddParameter("@stypeid", PageParams["stypeid"]);
                // The full name of the account that matches the type and branch becomes the report
                // caption; with no match the caption is empty.
                Context["account"] = Convert.ToString(DB.ExecuteScalerSQL(
                   "SELECT FullName FROM Ac_Account WHERE TypeId=@atypeid AND StypeId=@stypeid"
                ));
            }
            //查询数据，并给控件赋值
            Ac_BalanceAssistCombinationDataSource ds = new Ac_BalanceAssistCombinationDataSource(PageParams);
            // The data source goes into Context, and its QueryData is also exposed as
            // hashfieldvaluew.
            Context["Ac_BalanceAssistCombinationSource"] = ds;
            Context["hashfieldvaluew"] = ds.QueryData;
            Context["stype"] = PageParams.ContainsKey("stypename") ? PageParams["stypename"].ToString() : string.Empty;
            // Equal start and end show a single period; otherwise a range is shown. Example:
            // fpstart 3 and fpend 5 give "3 - 5 期"; both 4 give "4".
            if (PageParams.ContainsKey("fpstart") && PageParams.ContainsKey("fpend"))
            {
                string start = PageParams["fpstart"] != null ? PageParams["fpstart"].ToString() : string.Empty;
                string end = PageParams["fpend"] != null ? PageParams["fpend"].ToString() : string.Empty;
                if (start == end)
                    Context["fperiod"] = start;
                else
                    Context["fperiod"] = start + " - " + end + " 期";
            }
            else
                Context["fperiod"] = string.Empty;
            string cname = string.Empty;
            // The as cast yields null when cidsource is not a HashObject.
            HashObject cnames = PageParams["cidsource"] as HashObject;

            if (PageParams.ContainsKey("cidsource") && PageParams["cidsource"] != null)
            {
                // cid defaults to "" when missing. Its name is looked up in the cidsource map and
                // stays empty when absent.
                PageParams.CheckSetValue("cid", "");
                string cid = PageParams["cid"].ToString();
                cname = cnames.ContainsKey(cid) ? cnames[cid].ToString() : string.Empty;
            }
            Context["cname"] = cname;
            // The (int) cast needs datatype to be a boxed int. Values 0 to 3 select debit amount,
            // credit amount, opening balance and closing balance; any other value leaves the
            // caption empty.
            int dataType = PageParams.ContainsKey("datatype") ? (int)PageParams["datatype"] : 0;
            string datatype = string.Empty;
            switch (dataType)
            {
                case 0:
                    datatype = "借方发生额";
                    break;
                case 1:
                    datatype = "贷方发生额";
                    break;
                case 2:
                    datatype = "期初余额";
                    break;
                case 3:
                    datatype = "期末余额";
                    break;
            }
            Context["datatype"] = datatype;
        }

        /// <summary>
        /// 辅助核算科目余额表datasource
        /// </summary>
        [Serializable]
        public class Ac_BalanceAssistCombinationDataSource : XWDbPagerDataSource
        {
            public int num;
            /// <summary>
            /// Filled by CountSum and read by AddSummaryItems.
            /// </summary>
            public List<string> columnName = new List<string>();
            public Ac_BalanceAssistCombinationDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                // The page parameters are kept as the query parameters, and DoQuery writes
                // defaults and parsed values back into them.
                queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // Each key the procedure reads is given a value through CheckSetValue before the
                // parameters are built.
                queryParams.CheckSetValue("stypeid", string.Empty);
                queryParams.CheckSetValue("atypeid", string.Empty);
                queryParams.CheckSetValue("ascidsnid", string.Empty);
                queryParams.CheckSetValue("ascidw", 0);
                queryParams.CheckSetValue("ascidh", 0);
                queryParams.CheckSetValue("datatype", 0);
                queryParams.CheckSetValue("cid", 0);
                queryParams.CheckSetValue("fyear", string.Empty);
                queryParams.CheckSetValue("fpstart", string.Empty);
                queryParams.CheckSetValue("fpend", string.Empty);
                queryParams.CheckSetValue("shownotpost", 0);
                queryParams.CheckSetValue("isnull", false);
                
                string ascidsnid = queryParams["ascidsnid"].ToString();
                string[] ascidsnidSplit = ascidsnid.Split(new string[] { "," }, StringSplitOptions.None);
                // Only a two-part "w,h" string replaces ascidw and ascidh; for example "12,7" sets
                // 12 and 7. Any other part count keeps the existing values, and a non-numeric part
                // makes Convert.ToInt32 throw.
                if (ascidsnidSplit.Length == 2)
                {
                    queryParams["ascidw"] = Convert.ToInt32(ascidsnidSplit[0]);
                    queryParams["ascidh"] = Convert.ToInt32(ascidsnidSplit[1]);
                }
                dbHelper.AddParameter("@STypeId", queryParams["stypeid"]);
                dbHelper.AddParameter("@ATypeId", queryParams["atypeid"]);
                dbHelper.AddParameter("@AscidW", queryParams["ascidw"]);
                dbHelper.AddParameter("@AscidH", queryParams["ascidh"]);
                dbHelper.AddParameter("@DataType", queryParams["datatype"]);
                dbHelper.AddParameter("@Cid", queryParams["cid"]);
                dbHelper.AddParameter("@FYear", queryParams["fyear"]);
                dbHelper.AddParameter("@FPeriodStart", queryParams["fpstart"]);
                dbHelper.AddParameter("@FPeriodEnd", queryParams["fpend"]);
                dbHelper.AddParameter("@IsShowNoAccount", queryParams.GetValue<bool>("shownotpost") ? 1 : 0);
                // isnull true is sent as 0 and false as 1, the opposite of the shownotpost mapping
                // just above.
                dbHelper.AddParameter("@IsShowNull", queryParams.GetValue<bool>("isnull") ? 0 : 1);
                dbHelper.AddParameter("@chvOperatorID",UserInfo.UserID);
                DataTable dt = dbHelper.ExecuteProcedure("WEB_AcAssistCombinationQuery");
                dt = CountSum(dt);
                return dt;
            }

            public DataTable CountSum(DataTable dt)
            {
                // A table with a "back" column is returned as is: it gets no 小计 column and no
                // names are recorded, so no summary items are produced.
                if (dt.Columns.Contains("back"))
                    return dt;
                DataColumnCollection columnCol = dt.Columns;
                // Column 0 is skipped; the names of all later columns are recorded for the summary
                // row.
                for (int i = 1; i < columnCol.Count; i++)
                {
                    columnName.Add(columnCol[i].ColumnName);
                }
                // The decimal subtotal column defaults to 0 so each row's running sum starts from
                // zero.
                DataColumn column = new DataColumn("小计", typeof(decimal));
                column.DefaultValue = 0m;
                dt.Columns.Add(column);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // The loop sums columns 1 through the one before 小计, and only when there are
                    // more than two columns. Example: a row [label, 10, "", 5.5] gets 小计 15.5.
                    for (int j = 1; j < dt.Columns.Count - 1 && dt.Columns.Count > 2; j++)
                    {
                        // Empty cells (including DBNull, whose ToString is empty) are skipped,
                        // because Convert.ToDecimal would fail on an empty string.
                        if (dr[j].ToString() == string.Empty) { continue; }
                        dr[dt.Columns.Count - 1] = Convert.ToDecimal(dr[dt.Columns.Count - 1]) + Convert.ToDecimal(dr[j]);
                    }
                }
                return dt;
            }

            public override void AddSummaryItems(SummaryItemCollection items)
            {
                // Each recorded value column gets a summary item, and 小计 is added only when at
                // least one column was recorded.
                for (int i = 0; i < columnName.Count; i++)
                {
                    items.Add(columnName[i]);
                }
                if (columnName.Count != 0)
                    items.Add("小计");
            }
        }
    }
}
