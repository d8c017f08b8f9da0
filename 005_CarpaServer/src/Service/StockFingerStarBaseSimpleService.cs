/*
 * Serves the page for entering one product's opening stock in one warehouse, keyed by the typeid
 * and ktypeid page parameters. Initialize builds the page context from three sources: the stored
 * header and cargo-position rows from Get, the ServiceUtils.FloatNum result for the product, and a
 * warehouse flag. Add sends the edited detail rows back to the database in one stored procedure
 * call. The other web methods are single calls the page makes to look up product or warehouse
 * settings.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.Service
{
    [NeedLogin]
    public class StockFingerStarBaseSimpleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["bill"] = Get();
            Context["floatnum"] = FloatNum();
            // This stores the negation of GetIniKflag, but the Account web method returns the flag
            // as it is. The two values therefore have opposite sense.
            Context["account"] = !ServiceUtils.GetIniKflag(PageParams.GetValue<string>("ktypeid"));
        }

        [WebMethod]
        public IHashObject GetItemInfo(string ptypeid)
        {
            // Only products with a non-null customitemid match, so a product without one yields no
            // row.
            string sql = " SELECT customitemid,customitemfrom,customitemname FROM ptype WHERE typeid=@ptypeid AND customitemid IS NOT NULL";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid);
                return dbHelper.SelectFirstRow(sql);
            }
        }

        [WebMethod]
        public HashObject Add(IHashObject bdata)
        {
            // details must be an object array of HashObject items. If it is null, the foreach
            // below throws. If an element is not a HashObject, the cast in the foreach throws.
            object[] details = bdata["details"] as object[];
            HashObject hash = new HashObject();
            // These names become the columns of the table passed as @tb. Any detail keys outside
            // this list are dropped.
            string[] fieldNames = { "qty", "nqty", "price", "total", "cargoid", "itemid", "iscombined", "producedate", "validdate", "goodsnumber" };
            DataTable table = new DataTable();
            for (int index = 0; index < fieldNames.Length; index++)
            {
                // Columns.Add with only a name creates a string column.
                table.Columns.Add(fieldNames[index]);
            }
            foreach (HashObject h in details)
            {
                DataRow dataRow = table.NewRow();
                for (int index = 0; index < fieldNames.Length; index++)
                {
                    // If a detail lacks a key, that cell keeps the DBNull that NewRow gives it
                    // rather than failing.
                    if (h.ContainsKey(fieldNames[index]))
                        dataRow[fieldNames[index]] = h[fieldNames[index]];
                }
                table.Rows.Add(dataRow);
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", bdata["ptypeid"]);
                dbHelper.AddParameter("@ktypeid", bdata["ktypeid"]);
                dbHelper.AddParameter("@tb", table);
                // The procedure's return value is passed back to the client unchanged under ret.
                hash["ret"] = dbHelper.ExecuteReturnValueProcedure("Gp_InsertGoodsInitManSimple");
            }
            return hash;
        }

        private IHashObject Get()
        {
            IHashObject hash;
            string typeid = PageParams.GetValue<string>("typeid");
            string ktypeid = PageParams.GetValue<string>("ktypeid");

            // The join to stock on 1=1, together with the WHERE on k.typeid, pins the result to
            // one warehouse. If IniGoodsStocks has no row for that product and warehouse,
            // b.ktypeid is null and the CASE expressions give 0 for qty, price and total. A
            // product with no opening stock therefore still gets a header row.
            string sql = "SELECT TOP 1 a.usercode,a.fullname,a.area,c.fullname as unitename,CASE WHEN b.ktypeid=@ktypeid THEN b.qty ELSE 0 END AS qty,CASE WHEN b.ktypeid=@ktypeid THEN b.price ELSE 0 END AS price,CASE WHEN b.ktypeid=@ktypeid THEN b.total ELSE 0 END AS total  FROM ptype a LEFT JOIN stock k ON 1=1 LEFT JOIN IniGoodsStocks b ON a.typeid=b.Ptypeid AND k.typeid=b.ktypeid LEFT JOIN Ptype_Units C ON a.baseunitid=c.UnitsId WHERE a.typeid=@typeid  AND k.typeid=@ktypeid ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                hash = dbHelper.SelectFirstRow(sql);
            }
            //货位明细
            sql = "SELECT a.qty,a.GoodsCostPrice AS price,ROUND(a.qty*a.GoodsCostPrice,2) AS total,a.cargoid,c.fullname as cargofullname,a.itemid,b.itemname,a.iscombined,a.producedate,a.validdate,a.goodsnumber,a.nqty FROM dbo.Ini_GOODSSTOCKS_QTY a LEFT JOIN v_item b ON a.ItemId=b.ItemId AND a.Iscombined=b.Iscombined LEFT JOIN CargoType c ON a.CargoId=c.CargoId WHERE a.PtypeId=@ptypeid AND a.Ktypeid=@ktypeid ORDER BY a.Id";
            // The detail SQL above recomputes total as ROUND(qty*GoodsCostPrice,2), for example 3
            // × 1.235 gives 3.71. Rows come back in Id order.
            DataTable dt;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                dt = dbHelper.ExecuteSQL(sql);
            }
            // The header row and its detail table reach the page together as Context["bill"].
            hash["details"] = dt;
            return hash;
        }

        private bool FloatNum()
        {
            // ToString throws if the typeid parameter is null.
            string ptypeid = PageParams["typeid"].ToString();
            return ServiceUtils.FloatNum(ptypeid);
        }

        /// <summary>
        /// This and the following web methods pass the id straight to the matching ServiceUtils
        /// call and return its result unchanged.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool ItemProduct(string ptypeid)
        {
            return ServiceUtils.ItemProduct(ptypeid);
        }

        [WebMethod, NeedSyncProxy]
        public bool GoodsNumProduct(string ptypeid)
        {
            return ServiceUtils.GoodsNumProduct(ptypeid);
        }

        [WebMethod, NeedSyncProxy]
        public bool Account(string ktypeid)
        {
            return ServiceUtils.GetIniKflag(ktypeid);
        }

        [WebMethod]
        public decimal NqtyRate(string ptypeid)
        {
            return ServiceUtils.GetNqtyRate(ptypeid);
        }

    }
}
