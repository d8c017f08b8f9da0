/*
 * Serves the page that edits the IniGoodsStocks rows of one ptype in one ktype. On load, the
 * context receives the ptype header with its summed nqty, the existing qty/price/total rows, a
 * FloatNum flag and an editability flag. Add turns the posted detail rows into a three-column
 * DataTable and hands it, with the ids and nqty, to Gp_InsertPtypeInit. The procedure's return
 * value goes back to the client as "ret". Account and NqtyRate forward lookups to ServiceUtils for
 * the client.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class PtypeStartEdit1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["bill"] = Get();
            Context["floatnum"] = FloatNum();
            // The page is editable only when GetIniKflag returns false for the ktype.
            Context["account"] = !ServiceUtils.GetIniKflag(PageParams.GetValue<string>("ktypeid"));
        }

        [WebMethod]
        public HashObject Add(IHashObject bdata)
        {
            object[] detail = bdata["details"] as object[];

            HashObject result = new HashObject();
            string ktypeid = bdata.GetValue<string>("ktypeid");
            string ptypeid = bdata.GetValue<string>("ptypeid");
            decimal nqty = bdata.GetValue<decimal>("nqty");
            string[] nameArray = new string[] { "qty", "price", "total" };

            // The columns are created without a type, so each one holds strings. A posted row
            // {qty: 5, price: 2} becomes qty "5", price "2" and total DBNull, and keys outside the
            // three names are dropped.
            DataTable tb = new DataTable();
            for (int i = 0; i < nameArray.Length; i++)
            {
                tb.Columns.Add(nameArray[i]);
            }
            HashObject item;
            foreach (var term in detail)
            {
                // Every element of details must be a HashObject; the direct cast throws for
                // anything else.
                item = (HashObject)term;
                DataRow r = tb.NewRow();
                for (int i = 0; i < nameArray.Length; i++)
                {
                    if (item.ContainsKey(nameArray[i])) r[nameArray[i]] = item[nameArray[i]];
                }
                tb.Rows.Add(r);
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                dbHelper.AddParameter("@nqty", nqty);
                dbHelper.AddParameter("@tb", tb);
                result["ret"] = dbHelper.ExecuteReturnValueProcedure("Gp_InsertPtypeInit");
            }
            return result;
        }

        private IHashObject Get()
        {
            IHashObject result;
            string typeid = PageParams.GetValue<string>("typeid");
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // The LEFT JOIN keeps a ptype that has no base unit, giving a null unitename. The nqty
            // subquery returns NULL when Ini_GoodsStocks_Qty has no row for the pair.
            string sql = @"SELECT TOP 1 a.usercode,a.usercode,a.usercode,a.fullname,a.area,b.fullname as unitename,(SELECT SUM(nqty) FROM Ini_GoodsStocks_Qty WHERE PtypeId=@typeid AND KtypeId=@ktypeid) as nqty FROM ptype a LEFT JOIN Ptype_Units b ON a.baseunitid=b.UnitsId WHERE typeid=@typeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ktypeid", ktypeid);
                dbHelper.AddParameter("@typeid", typeid);
                result = dbHelper.SelectSingleRow(sql);
            }

            // The second query gets its own DbHelper and binds the same typeid value to @ptypeid.
            sql = @"SELECT Qty,Price,Total FROM IniGoodsStocks WHERE PtypeId=@ptypeid AND KtypeId=@ktypeid";
            DataTable tb;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                tb = dbHelper.ExecuteSQL(sql);
            }
            result["details"] = tb;

            return result;
        }

        private bool FloatNum()
        {
            // Unlike Get, this reads typeid through the indexer and ToString, so the page must be
            // opened with typeid present.
            string ptypeid = PageParams["typeid"].ToString();
            return ServiceUtils.FloatNum(ptypeid);
        }

        [WebMethod, NeedSyncProxy]
        public bool Account(string ktypeid)
        {
            // This returns the raw flag, while Initialize stores its negation under "account", so
            // client code must not mix the two meanings.
            return ServiceUtils.GetIniKflag(ktypeid);
        }

        [WebMethod]
        public decimal NqtyRate(string ptypeid)
        {
            return ServiceUtils.GetNqtyRate(ptypeid);
        }
    }
}
