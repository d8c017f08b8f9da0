/*
 * Prepares the department gain report page by turning an optional period into a start date, end
 * date and title, then placing them in the page context with display names and a pager source. The
 * period is looked up in the MonthProc table, and a missing end date falls back to the current
 * date. DepartGainPagerSource sends the page parameters to the web_DepartGainReport procedure and
 * keeps the returned table. ExpandColumn builds its dynamic captions from that kept table, so it
 * depends on DoQuery having run first. AddSummaryItems adds a separately queried count of leaf
 * department types.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class Js_DepartGainReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string period = PageParams["period"].ToString();
            string startDate= string.Empty;
            string endDate= string.Empty;
            string title = string.Empty;
            bool btnVisible=true;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An empty period selects the row whose monthno is the literal 本期, and only this
                // path leaves btnVisible true.
                if (string.IsNullOrEmpty(period))
                {
                    period = "本期";
                    title = "本期";
                    DataRow row1 = dbHelper.ExecuteFirstRowSQL("select * from MonthProc where monthno='本期'"); 

                    if (row1 != null)
                    {
                        startDate = AppUtils.DateToStr(row1["startdate"]);
                        // The raw value is read first so that a NULL or empty enddate stays empty
                        // and is replaced by the current date below; only a non-empty value goes
                        // through DateToStr.
                        endDate = row1["enddate"].ToString();
                        if (!string.IsNullOrEmpty(endDate))
                        {
                            endDate = AppUtils.DateToStr(row1["enddate"]);
                        }
                        title = row1["monthno"].ToString();
                    }
                    // This also covers a missing row: the end date becomes the current date and
                    // the start date stays empty.
                    if (string.IsNullOrEmpty(endDate))
                    {
                        endDate = AppUtils.GetCruDate();
                    }
                }

                else
                {
                    // A named period hides the button and matches on the period column, with
                    // single quotes doubled inside the literal.
                    btnVisible = false;
                    DataRow row1 = dbHelper.ExecuteFirstRowSQL("select * from MonthProc where period='" + period.Replace("'", "''") + "'");

                    if (row1 != null)
                    {
                        startDate = AppUtils.DateToStr(row1["startdate"]);
                        endDate = row1["enddate"].ToString();
                        if (!string.IsNullOrEmpty(endDate))
                        {
                            endDate = AppUtils.DateToStr(row1["enddate"]);
                        }
                        title = row1["monthno"].ToString();
                    }
                    if (string.IsNullOrEmpty(endDate))
                    {
                        endDate = AppUtils.GetCruDate();
                    }


                }

                
            }
            IHashObject header = new HashObject();

            Context["startDate"] = startDate;
            Context["endDate"] = endDate;
            Context["title"] = title;
            Context["header"] = header;
            Context["btnVisible"] = btnVisible;
            BaseUtils.InitPageRows(Context);
            // An absent key and an empty value are treated differently: an absent sfullname takes
            // the user's SFullName, an empty one takes the literal 所辖分支机构, and any other value is
            // used as given.
            Context["sfullname"] = this.PageParams.ContainsKey("sfullname") ? (string.IsNullOrEmpty(this.PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : this.PageParams.GetValue<string>("sfullname")) : UserInfo.SFullName;
            // Here an absent key and an empty value both give the literal 所辖部门.
            Context["dfullname"] = string.IsNullOrEmpty(this.PageParams.GetValue<string>("dfullname")) ? "所辖部门" : this.PageParams.GetValue<string>("dfullname");
            // The pager source gets the same PageParams object, and its constructor writes
            // intBpageNo, OperatorID, stypeid and dtypeid into it.
            Context["list"] = new DepartGainPagerSource(PageParams);
        }
        
    }
   
    [Serializable]
    public class DepartGainPagerSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public int intBpageNo;
        public int CustomerCount;

        /// <summary>
        /// Because the table is not serialized, it is null after deserialization until DoQuery runs
        /// again, and ExpandColumn reads it.
        /// </summary>
        [NonSerialized]
        private DataTable table;
        // Fields
        private const int cCustomerColumnStartIndex = 7;

        #region 构造函数
        public DepartGainPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.intBpageNo = 1;
            this.CustomerCount=10;
            this.queryParams = pageParams;
            this.queryParams["intBpageNo"] = 1;
            this.queryParams.CheckSetValue("OperatorID", UserInfo.UserID);
            this.queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams.CheckSetValue("dtypeid", "");
        }
        #endregion

        #region 重写基类
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Flag is 1 while IsReporting is true and 0 otherwise, and it is sent to the procedure
            // with every other query parameter.
            if (IsReporting)
            {
                this.queryParams["Flag"]=1;
            }
            else
            {
                this.queryParams["Flag"]=0;
            }
            // The result is kept in the table field so that ExpandColumn can read its column names
            // later.
            table = AppUtilsFunction.ExecuteProcedure("web_DepartGainReport", queryParams);
            return table;
        }

        #endregion

        #region AddSummaryItems

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            int count = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
               // By default this counts the user's leaf department types (sonnum=0), excluding
               // typeid '00000'.
               String sql = "SELECT isnull(COUNT(*),0) AS count FROM F_BaseGetManDType('" + UserInfo.UserID + "') WHERE sonnum=0 And typeid<>'00000'";

               if (!string.IsNullOrEmpty(queryParams.GetValue<string>("dtypeid")))
               {
                   // With a comma list in dtypeid, the query counts leaf types whose typeid starts
                   // with any listed prefix; for "001,002", leaves under 001 and under 002 are
                   // both counted, and a type matching two prefixes is counted twice.
                   sql = "SELECT isnull(COUNT(*),0) AS count FROM F_BaseGetManDType('" + UserInfo.UserID + "') a, "
                         + "(SELECT * FROM  dbo.f_split('" + queryParams.GetValue<string>("dtypeid").Replace("'", "''") + "',',')) b "
                         + "WHERE left(a.typeid,len(b.a))=b.a AND a.sonnum=0  AND a.typeid<>'00000'";
               }

               DataRow row = dbHelper.ExecuteFirstRowSQL(sql);
               if (row != null)
               {
                   // The count stays 0 when no row comes back, and Convert.ToInt16 throws for
                   // counts above 32767.
                   count = Convert.ToInt16(row["count"]);
               }
            }
            items.Add("_customercount",count);
        }
        #endregion

        #region ExpandColumn
        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            string billTypeCode = string.Empty;       
            // Columns from index 7 onward are read in pairs, stepping by 2, and each pair becomes
            // one caption.
            int i=7;
            while (i < this.TableColumnCount)
            {
                string sourceField = table.Columns[i].ColumnName;
                string sourceField2 = table.Columns[i].ColumnName;
                // A column name without '|' keeps the billTypeCode of the previous pair, or the
                // empty string for the first pair.
                if (sourceField.IndexOf('|')>0)
                {
                    sourceField = sourceField2.Substring(0, sourceField.IndexOf('|'));
                    billTypeCode = sourceField2.Substring(sourceField2.IndexOf('|') + 1);

                }
                // The first five characters are dropped; for example "abcdeXYZ|7" gives caption
                // "XYZ" and billTypeCode "7". A name shorter than five characters makes Substring
                // throw.
                sourceField = sourceField.Substring(5);
                // A caption already present is skipped, so each caption adds its two data fields
                // only once.
                if (info.Captions.Contains(sourceField))
                {
                }                
                else
                {
                    info.Captions.Add(sourceField);
                    info.DataFields.Add("期末金额" + sourceField + "|" + billTypeCode);
                    info.DataFields.Add("本期发生额" + sourceField + "|" + billTypeCode);
                }
                i = i + 2;
            }
        }
        #endregion
    }
}
