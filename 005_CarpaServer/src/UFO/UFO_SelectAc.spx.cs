/*
 * Prepares the function-selection page. Initialize reads stypeid and value from the request and
 * fills the Context with the chosen defined function's code and name, year and period lists,
 * default selections and a visibility flag. Each static helper opens its own DbHelper and returns
 * one value or table. The year and period lists end with an added row whose ID is 0. Getaacategory
 * is the only web method and lists assist-check categories for an account.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.UFO
{
    /// <summary>
    /// 表达式 
    /// </summary>
    [NeedLogin]
    public class UFO_SelectAc : Galbenia.Web.Script.Page
    {
        /// <summary>
        /// 页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Context["stypeid"] = RequestParams["stypeid"].ToString();

            // The same UFO_DefineFunctions row is read twice, once for Code and once for Name.
            Context["code"] = GetName(RequestParams["value"].ToString(), 0);
            Context["name"] = GetName(RequestParams["value"].ToString(), 1);

            Context["year"] = GetYear(0);
            Context["period"] = GetYear(1);

            // The year list has one year row and then the 年 row, so position 1 is the 年 row;
            // likewise the period count, e.g. 12, is the position of the 月 row after 12 periods.
            Context["yearindex"] = 1;
            Context["periodindex"] = GetIndex();

            Context["visibal"] = SysData.IfSType;
        }

        /// <summary>
        /// 查询编码或名称
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetName(string value, int type)
        {
            string sql = "SELECT * FROM dbo.UFO_DefineFunctions WHERE ID = @id";

            string reval;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", value);

                DataRow dr = dbHelper.ExecuteSingleRowSQL(sql);

                // Type 0 picks Code; any other value picks Name.
                reval = type == 0 ? dr["Code"].ToString() : dr["Name"].ToString();
            }

            return reval;
        }

        /// <summary>
        /// 查询会计年和会计期
        /// </summary>
        /// <returns></returns>
        public static DataTable GetYear(int type)
        {
            string sql = "SELECT {0} FROM dbo.Ac_Period";

            // Type 0 yields only the first year row, with no ORDER BY. Otherwise every period is
            // returned, with FPeriod converted to text so the 月 string can be stored in that
            // column.
            sql = type == 0 ? string.Format(sql, " TOP 1 FYear AS ID, FYear") : 
                string.Format(sql, "FPeriod AS ID ,CONVERT(VARCHAR(50),FPeriod) AS FPeriod");
            
            DataTable dt = new DataTable();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dt = dbHelper.ExecuteSQL(sql);
            }

            if (type == 0)
            {
                // The added row goes after the query rows, e.g. one year gives two rows with 年
                // last.
                DataRow dr = dt.NewRow();
                dr["ID"] = "0";
                dr["FYear"] = "年";

                dt.Rows.Add(dr);
            }
            else
            {
                DataRow dr = dt.NewRow();
                dr["ID"] = "0";
                dr["FPeriod"] = "月";

                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// 查询索引
        /// </summary>
        /// <returns></returns>
        public static int GetIndex()
        {
            // Counts the same Ac_Period rows that GetYear(1) returns, giving the position where
            // its 月 row lands.
            string sql = "SELECT COUNT(*) FROM dbo.Ac_Period";

            int index;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                index = dbHelper.ExecuteIntSQL(sql);
            }

            return index;
        }

        /// <summary>
        /// 辅助核算
        /// </summary>
        /// <param name="stype"></param>
        /// <param name="atype"></param>
        /// <returns></returns>
        [WebMethod]
        public DataTable Getaacategory(string stype, string atype)
        {
            // Returns each distinct Ascids value among the assist check items of accounts in the
            // stype whose UserCode equals atype. @stype limits both the items and the account
            // subquery.
            string sql = "SELECT DISTINCT(Ascids) FROM dbo.Ac_Account_Assist_CheckItems " +
                        "WHERE STypeId = @stype AND ATypeId IN " +
                        "(SELECT TypeId FROM dbo.Ac_Account WHERE StypeId = @stype AND UserCode = @atype)";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stype", stype);
                dbHelper.AddParameter("@atype", atype);

                DataTable dt = dbHelper.ExecuteSQL(sql);

                return dt;
            }
        }
    }
}
