/*
 * Builds the page context for an account-aging report from the current user's aging settings.
 * Initialize registers the data source, then SetContext sets flags for the ntype value and reads
 * the user's AccountTimeConfig row. That row holds bucket boundaries in col0 to col9. Each odd
 * column that is not "0" turns on another aging bucket and rewrites the previous bucket's "N天以上"
 * label into a bounded "N到M天" range. The resulting bucket flags are exposed twice: once combined
 * with the foreign-currency setting and once raw.
 */
using System.Linq;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTimeLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["AccountTimeLineDataSource"] = new AccountTimeLineDataSource(PageParams);
            SetContext(PageParams);
        }

        public void SetContext(IHashObject PageParams)
        {
            // An ntype of "B" shows the b columns and hides the e columns, and any other value
            // does the reverse, so showb and showe are always opposite.
            Context["showb"] = PageParams["ntype"].ToString() == "B" ? true : false;
            Context["showe"] = PageParams["ntype"].ToString() == "B" ? false : true;
            Context["repname"] = PageParams["ntype"].ToString() == "B" ? "单位账龄分析线性表" : "职员账龄分析线性表";
            Context["ntype"] = PageParams["ntype"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            // SetContext reads col0 to col9 from this row without checking for missing values, so
            // the user's config row must exist.
            DataRow row = GetAccountTimeConfig();
            bool vtotal1 = true;
            bool vtotal2 = true;
            bool vtotal3 = true;
            bool vtotal4 = true;
            bool vtotal5 = true;
            string colname;
            string colname1;
            string colname2;
            string colname3;
            string colname4;
            string colname5;
            // Worked example: col0=30, col1=31, col2=60, col3=61, col5="0". The first label is
            // "1天到30天". The col1 bucket is first written as "31天以上" and then rewritten to "31到60天"
            // because col3 is nonzero. colname2 becomes "61天以上", and vtotal3 ends false.
            if (row["col1"].ToString() == "0")
            {
                vtotal1 = false;
                colname = "1天以上";
                colname1 = "  ";
            }
            else
            {
                colname = "1天到" + row["col0"].ToString() + "天";
                colname1 = row["col1"].ToString() + "天以上";
                
            }
            // Each of these checks runs on its own, so a "0" in one boundary does not stop the
            // later boundaries from being examined.
            if (row["col3"].ToString() == "0")
            {
                vtotal2 = false;
                colname2 = "  ";
            }
            else
            {
                colname1 = row["col1"] + "到" + row["col2"].ToString() + "天";
                colname2 = row["col3"].ToString() + "天以上";
            }
            if (row["col5"].ToString() == "0")
            {
                vtotal3 = false;
                colname3 = "  ";
            }
            else
            {
                colname2 = row["col3"] + "到" + row["col4"].ToString() + "天";
                colname3 = row["col5"].ToString() + "天以上";
            }
            if (row["col7"].ToString() == "0")
            {
                vtotal4 = false;
                colname4 = "  ";
            }
            else
            {
                colname3 = row["col5"] + "到" + row["col6"].ToString() + "天";
                colname4 = row["col7"].ToString() + "天以上";
            }
            if (row["col9"].ToString() == "0")
            {
                vtotal5 = false;
                colname5 = "  ";
            }
            else
            {
                colname4 = row["col7"] + "到" + row["col8"].ToString() + "天";
                colname5 = row["col9"].ToString() + "天以上";
            }

            bool isCurrency = SysData.IsForeignCurrency;

            // The vtotal flags are true only when the bucket is enabled and the book uses foreign
            // currency. The nvtotal flags below carry the bucket state alone.
            Context["vtotal1"] = vtotal1 ? isCurrency : false;
            Context["vtotal2"] = vtotal2 ? isCurrency : false;
            Context["vtotal3"] = vtotal3 ? isCurrency : false;
            Context["vtotal4"] = vtotal4 ? isCurrency : false;
            Context["vtotal5"] = vtotal5 ? isCurrency : false;

            Context["isCurrency"] = isCurrency;
            Context["nvtotal1"] = vtotal1;
            Context["nvtotal2"] = vtotal2;
            Context["nvtotal3"] = vtotal3;
            Context["nvtotal4"] = vtotal4;
            Context["nvtotal5"] = vtotal5;
            Context["colname"] = colname;
            Context["colname1"] = colname1;
            Context["colname2"] = colname2;
            Context["colname3"] = colname3;
            Context["colname4"] = colname4;
            Context["colname5"] = colname5;
        }

        /// <summary>
        /// The query filters on the logged-in user's id, so each user gets their own bucket
        /// boundaries. The first matching row is returned as is.
        /// </summary>
        public DataRow GetAccountTimeConfig()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                DataRow row = dbHelper.ExecuteFirstRowSQL("select * from AccountTimeConfig where etypeid = @etypeid");
                return row;
            }
        }
    }
}
