/*
 * Reads and saves four account settings for the online shop, each a row of EshopBaseInfo keyed by
 * its Field value. Initialize loads each setting's stored type id and, by joining atype on that
 * id, its full name, and hands the eight strings to the page as "DataSource". SaveItem takes the
 * id keys back and writes each non-empty one into its row in one SQL batch. Both use the same
 * pairs: sratypeid to IncomeItem, fyatypeid to FeeItem, feeatypeid to FYItem, moneyfeeatypeid to
 * MoneyFeeItem.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;
using System.Text;

namespace CarpaServer.ShopExchange
{
    [NeedLogin]
    public class EshopItemConfigureService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject data = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each setting takes two queries, one for the raw id and one for the name; the
                // name query finds no row when the stored id has no match in atype, so a name can
                // be empty while its id is not.
                object fyatypeid = dbHelper.ExecuteScalerSQL("SELECT ISNULL(Value,'')  FROM EshopBaseInfo WHERE Field='FeeItem'");
                object fyname = dbHelper.ExecuteScalerSQL("SELECT ISNULL(FullName,'')  FROM EshopBaseInfo JOIN atype ON Value=typeId WHERE Field='FeeItem'");
                object sratypeid = dbHelper.ExecuteScalerSQL("SELECT ISNULL(Value,'')  FROM EshopBaseInfo WHERE Field='IncomeItem'");
                object srname = dbHelper.ExecuteScalerSQL("SELECT ISNULL(FullName,'')  FROM EshopBaseInfo JOIN atype ON Value=typeId WHERE Field='IncomeItem'");
                object feeatypeid = dbHelper.ExecuteScalerSQL("SELECT ISNULL(Value,'')  FROM EshopBaseInfo WHERE Field='FYItem'");
                object feename = dbHelper.ExecuteScalerSQL("SELECT ISNULL(FullName,'')  FROM EshopBaseInfo JOIN atype ON Value=typeId WHERE Field='FYItem'");
                object moneyfeeatypeid = dbHelper.ExecuteScalerSQL("SELECT ISNULL(Value,'')  FROM EshopBaseInfo WHERE Field='MoneyFeeItem'");
                object moneyfeename = dbHelper.ExecuteScalerSQL("SELECT ISNULL(FullName,'')  FROM EshopBaseInfo JOIN atype ON Value=typeId WHERE Field='MoneyFeeItem'");
                // A null scalar result, as when no row for the field exists, is stored as an empty
                // string, so the page gets all eight keys.
                data.Add("fyatypeid", fyatypeid == null ? string.Empty : fyatypeid.ToString());
                data.Add("fyname", fyname == null ? string.Empty : fyname.ToString());
                data.Add("sratypeid", sratypeid == null ? string.Empty : sratypeid.ToString());
                data.Add("srname", srname == null ? string.Empty : srname.ToString());
                data.Add("feeatypeid", feeatypeid == null ? string.Empty : feeatypeid.ToString());
                data.Add("feename", feename == null ? string.Empty : feename.ToString());
                data.Add("moneyfeeatypeid", moneyfeeatypeid == null ? string.Empty : moneyfeeatypeid.ToString());
                data.Add("moneyfeename", moneyfeename == null ? string.Empty : moneyfeename.ToString());
            }
            Context["DataSource"] = data;
        }

        [WebMethod]
        public int SaveItem(IHashObject data)
        {
            string sratypeid = data.GetValue<string>("sratypeid", string.Empty);
            string fyatypeid = data.GetValue<string>("fyatypeid", string.Empty);
            string feeatypeid = data.GetValue<string>("feeatypeid", string.Empty);
            string moneyfeeatypeid = data.GetValue<string>("moneyfeeatypeid", string.Empty);
            StringBuilder sql = new StringBuilder();
            // With all four ids empty, no SQL is built and 0 is returned without opening a
            // connection.
            if (sratypeid == string.Empty && fyatypeid == string.Empty && feeatypeid == string.Empty && moneyfeeatypeid == string.Empty)
                return 0;
            // An empty id is skipped rather than written, so a setting can't be cleared here;
            // UPDATE also adds no row when a field's row is missing.
            if (sratypeid != string.Empty)
                sql.AppendLine("UPDATE EshopBaseInfo SET Value='" + EscapeSql(sratypeid) + "' WHERE Field='IncomeItem'");
            if (fyatypeid != string.Empty)
                sql.AppendLine("UPDATE EshopBaseInfo SET Value='" + EscapeSql(fyatypeid) + "' WHERE Field='FeeItem'");
            if (feeatypeid != string.Empty)
                sql.AppendLine("UPDATE EshopBaseInfo SET Value='" + EscapeSql(feeatypeid) + "' WHERE Field='FYItem'");
            if (moneyfeeatypeid != string.Empty)
                sql.AppendLine("UPDATE EshopBaseInfo SET Value='" + EscapeSql(moneyfeeatypeid) + "' WHERE Field='MoneyFeeItem'");

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The collected UPDATE statements run as one newline-separated batch, and the
                // helper's result is returned to the caller.
                return dbHelper.ExecuteNonQuerySQL(sql.ToString());
            }
        }

        /// <summary>
        /// 转义 SQL 字符串常量中的单引号。
        /// </summary>
        private static string EscapeSql(string value)
        {
            // For example, an id of a'b becomes a''b, which keeps the quote inside the quoted
            // literal built in SaveItem.
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
