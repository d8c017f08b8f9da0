/*
 * Backs a page for picking a custom formula's year, period and balance direction. Initialize finds
 * the formula's code and name from the value request parameter. It also builds year and period
 * lists, each ending with a placeholder row, finds the indexes of those placeholders and sets the
 * direction choices, all stored in the page context. Getaacategory is a web method that lists
 * assist check categories for one account.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFO_Select : Page
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["stypeid"] = RequestParams["stypeid"].ToString();
            Context["code"] = GetName(RequestParams["value"].ToString(), 0);
            Context["name"] = GetName(RequestParams["value"].ToString(), 1);
            Context["year"] = GetYear(0);
            Context["period"] = GetYear(1);
            // Index 1 selects the 年 placeholder, since the year table holds one year row followed
            // by it.
            Context["yearindex"] = 1;
            // The period table lists every Ac_Period row and then the 月 placeholder, so the row
            // count is the placeholder's index; with 12 periods it sits at index 12.
            Context["periodindex"] = GetIndex();
            Context["visibal"] = SysData.IfSType;
            Context["fdc"] = GetFdc();
        }
        /// <summary>
        /// 查询自定义取数公式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetName(string value, int type)
        {
            string sql = @"SELECT * FROM dbo.UFO_DefineFunctions WHERE ID = @ID";
            string str = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ID", value);
                DataRow row = dbHelper.ExecuteSingleRowSQL(sql);
                // type 0 returns Code, any other value returns Name.
                str = type == 0 ? row["Code"].ToString() : row["Name"].ToString();
            }
            return str;
        }
        /// <summary>
        /// 年、月查询
        /// </summary>
        /// <returns></returns>
        public static DataTable GetYear(int type)
        {
            string sql = @"SELECT {0} FROM dbo.Ac_Period";
            // type 0 takes a single FYear row; otherwise every FPeriod, cast to text so the 月
            // placeholder can be stored in that column.
            sql = type == 0 ? string.Format(sql, " TOP 1 FYear AS ID, FYear") : string.Format(sql, "FPeriod AS ID ,CONVERT(VARCHAR(50),FPeriod) AS FPeriod");
            DataTable table = new DataTable();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                table = dbHelper.ExecuteSQL(sql);
            }
            // Appends a placeholder row with ID 0 after the data rows.
            if (type == 0)
            {
                DataRow row = table.NewRow();
                row["ID"] = "0";
                row["FYear"] = "年";
                table.Rows.Add(row);
            }
            else
            {
                DataRow row = table.NewRow();
                row["ID"] = "0";
                row["FPeriod"] = "月";
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// 索引
        /// </summary>
        /// <returns></returns>
        public static int GetIndex()
        {
            string sql = @"SELECT COUNT(*) FROM dbo.Ac_Period";
            int count;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                count = helper.ExecuteIntSQL(sql);
            }
            return count;
        }
        /// <summary>
        /// 获取辅助核算类型
        /// </summary>
        /// <param name="stype"></param>
        /// <param name="atype"></param>
        /// <returns></returns>
        [WebMethod]
        public DataTable Getaacategory(string stype,string atype)
        {
            // Distinct Ascids of assist items for accounts whose UserCode equals atype within set
            // stype.
            string sql = "SELECT DISTINCT(Ascids) FROM dbo.Ac_Account_Assist_CheckItems WHERE STypeId = @STypeId"
                + " AND ATypeId IN (SELECT TypeId FROM dbo.Ac_Account WHERE StypeId = @STypeId AND UserCode = @UserCode)";
            using(DbHelper DH = AppUtils.CreateDbHelper())
            {
                DH.AddParameter("@STypeId", stype);
                DH.AddParameter("@UserCode", atype);
                DataTable dt = DH.ExecuteSQL(sql);
                return dt;
            }
        }

        /// <summary>
        /// 手工指定余额方向
        /// </summary>
        /// <returns></returns>
        public static HashObject GetFdc()
        {
            HashObject hj = new HashObject();
            // Balance direction choices keyed by sign: 0 default, 1 debit, -1 credit.
            hj.Add("0", "默认");
            hj.Add("1", "借");
            hj.Add("-1", "贷");
            return hj;

        }
    }
}
