/*
 * Builds the stock age report page. Initialization attaches a paged data source, exposes the
 * detail-query permission, and turns the user's age bucket configuration into column captions and
 * visibility flags. The data source runs Web_QueryStockAgeLine, copies each bucket total into a
 * fixed ntotal column and adds a row sum. This lets the page bind to the same column names
 * whatever buckets the procedure returns. A separate web method counts the serial numbers in stock
 * for a product up to a date.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockAgeLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["StockAgeLineDataSource"] = new StockAgeLineDataSource(PageParams);
            Context["IsVisible"] = Limit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_DETAIL_QUERY;
            setcol();
        }

        /// <summary>
        /// Each configured boundary first labels its bucket as open-ended, and the next configured
        /// boundary rewrites that label into a closed range. Example with col0=30, col1=31,
        /// col2=60, col3=61 and col5, col7 and col9 all -1: colname is 30天及以下, colname1 is 31到60天
        /// and colname2 is 61天及以上, while vtotal3 to vtotal5 are false and their captions are empty.
        /// </summary>
        private void setcol()
        {
            DataRow dr = GetStockAgeConfig();
            bool total1 = true,total2=true,total3=true,total4=true,total5=true;
            string colname="",colname1="",colname2="",colname3="",colname4="",colname5="";
            // A col1 of -1 means there are no buckets at all, so one caption covers every age and
            // the first bucket column is hidden.
            if (dr["col1"].ToString() == "-1")
            {
                colname1 = "";
                total1 = false;
                colname = "所有天数";
            }
            else
            {
                colname = dr["col0"].ToString() + "天及以下";
                colname1 = dr["col1"].ToString() + "天以上";
            }
            if (dr["col3"].ToString() == "-1")
            {
                colname2 = "";
                total2 = false;
            }
            else
            {
                colname1 = dr["col1"] + "到" + dr["col2"].ToString() + "天";
                colname2 = dr["col3"].ToString() + "天及以上";
            }
            if (dr["col5"].ToString() == "-1")
            {
                colname3 = "";
                total3 = false;
            }
            else
            {
                colname2 = dr["col3"] + "到" + dr["col4"].ToString() + "天";
                colname3 = dr["col5"].ToString() + "天及以上";
            }
            if (dr["col7"].ToString() == "-1")
            {
                colname4 = "";
                total4 = false;
            }
            else
            {
                colname3 = dr["col5"] + "到" + dr["col6"].ToString() + "天";
                colname4 = dr["col7"].ToString() + "天及以上";
            }
            if (dr["col9"].ToString() == "-1")
            {
                colname5 = "";
                total5 = false;
            }
            else
            {
                colname4 = dr["col7"] + "到" + dr["col8"].ToString() + "天";
                colname5 = dr["col9"].ToString() + "天及以上";
            }
            // The vtotal flags and the captions are handed to the page through Context. A false
            // flag marks a bucket that has no configured boundary.
            Context["vtotal1"] = total1;
            Context["vtotal2"] = total2;
            Context["vtotal3"] = total3;
            Context["vtotal4"] = total4;
            Context["vtotal5"] = total5;
            Context["colname"] = colname;
            Context["colname1"] = colname1;
            Context["colname2"] = colname2;
            Context["colname3"] = colname3;
            Context["colname4"] = colname4;
            Context["colname5"] = colname5;
        }
        #region 获取库龄配置
        [NeedSyncProxy, WebMethod]
        public DataRow GetStockAgeConfig()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Reads the configuration row keyed by the current user's ID through etypeid. The
                // col0 to col9 values are all used as text.
                return db.ExecuteFirstRowSQL("select * from StockAgeTimeConfig where etypeid = '" + UserInfo.UserID + "'");
            }
        }
        #endregion

        #region 检查指定产品是否是保修期产品
        /// <summary>
        /// 判断是否是保修期单品
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public int queryIsSerialNumPytpe(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Counts the serial rows of the product in the warehouse whose inbound time is on
                // or before enddate. Quotes in all three values are doubled.
                string sql = string.Format("SELECT count(Serial) FROM gp_CruPtypeSerial WHERE ptypeid='{0}' AND ktypeid='{1}' AND INKTYPETIME<='{2}'",
                    data["ptypeid"].ToString().Replace("'", "''"), data["ktypeid"].ToString().Replace("'", "''"), data["enddate"].ToString().Replace("'", "''"));
                // Returns the count itself, so any value above 0 means serials exist.
                return db.ExecuteIntSQL(sql);

            }
        }
        #endregion
    }
    #region 库龄报表数据源类
    [Serializable]
    public class StockAgeLineDataSource : XWDbPagerDataSource
    {
        public StockAgeLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams holds the same object that was passed in, so the OperatorId added next
            // also appears in the caller's page parameters.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID; //设置操作员ID
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The procedure receives all page parameters, including OperatorId.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryStockAgeLine", queryParams);
            decimal total = 0;
            // The ntotal columns always exist, even when the procedure returns fewer bucket
            // columns; the ones without a source stay DBNull.
            dt.Columns.Add("sumtotal", typeof(decimal));
            dt.Columns.Add("ntotal1",  typeof(decimal));
            dt.Columns.Add("ntotal2",  typeof(decimal));
            dt.Columns.Add("ntotal3",  typeof(decimal));
            dt.Columns.Add("ntotal4",  typeof(decimal));
            dt.Columns.Add("ntotal5",  typeof(decimal));
            dt.Columns.Add("ntotal6",  typeof(decimal));
         
            foreach (DataRow row in dt.Rows)
            {
                
                // total is reset for each row so that sumtotal never carries over from the
                // previous row.
                total = 0;
               
                if (dt.Columns.Contains("total1"))
                {
                    total += Convert.ToDecimal(row["total1"]);
                    row["ntotal1"] = row["total1"];

                }
                if (dt.Columns.Contains("total2"))
                {
                    total +=  Convert.ToDecimal(row["total2"]);
                    row["ntotal2"] = row["total2"];
                }
                if (dt.Columns.Contains("total3"))
                {
                    total += Convert.ToDecimal(row["total3"]);
                    row["ntotal3"] = row["total3"];
                }
                if (dt.Columns.Contains("total4"))
                {
                    total += Convert.ToDecimal(row["total4"]);
                    row["ntotal4"] = row["total4"];
                }
                if (dt.Columns.Contains("total5"))
                {
                    total += Convert.ToDecimal(row["total5"]);
                    row["ntotal5"] = row["total5"];
                }
                if (dt.Columns.Contains("total6"))
                {
                    total += Convert.ToDecimal(row["total6"]);
                    row["ntotal6"] = row["total6"];
                }

                // Example: total1=5 and total2=3 with no total3 to total6 columns gives ntotal1=5,
                // ntotal2=3 and sumtotal=8.
                row["sumtotal"] = total;

            }

            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Summary values are requested for total, for each fixed bucket column and for the row
            // sum.
            items.Add("total");
            items.Add("ntotal1");
            items.Add("ntotal2");
            items.Add("ntotal3");
            items.Add("ntotal4");
            items.Add("ntotal5");
            items.Add("ntotal6");
            items.Add("sumtotal");
        }
    }
    #endregion
}
