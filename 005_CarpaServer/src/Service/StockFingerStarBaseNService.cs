/*
 * Serves the page that edits the initial stock of one ptype in one ktype at two levels. One level
 * is summary rows from IniGoodsStocks (details1). The other is per-cargo and per-item rows from
 * ini_goodsstocks_qty (details2). Get loads both, along with a header row, into the page context.
 * Add turns the posted details1 and details2 back into two untyped DataTables and passes them with
 * the ptype and ktype ids to Gp_InsertGoodsInitMan, returning its return value as "ret". The other
 * web methods are single lookups the client calls while editing.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class StockFingerStarBaseNService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["bill"] = Get();
            Context["floatnum"] = FloatNum();
            Context["account"] = !ServiceUtils.GetIniKflag(PageParams.GetValue<string>("ktypeid"));
        }

        [WebMethod]
        public IHashObject GetItemInfo(string ptypeid)
        {
            // Only a ptype with a non-null customitemid yields a row, and only the first matching
            // row is returned.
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
            // Both arrays must be present, because each is enumerated below without a null check.
            object[] detail1 = bdata["details1"] as object[];
            object[] detail2 = bdata["details2"] as object[];

            HashObject result = new HashObject();
            // These fixed names decide which keys of each posted row are copied. A details2 row
            // echoed back from Get with cargoid, cargofullname, itemname and qty keeps cargoid and
            // qty, while cargofullname and itemname are dropped.
            string[] nameArray1 = new string[] { "qty", "nqty", "price", "total", "producedate", "validdate","goodsnumber" };
            string[] nameArray2 = new string[] { "qty", "cargoid", "itemid", "nqty", "iscombined", "producedate", "validdate", "goodsnumber", "goodscostprice" };

            // The columns are untyped, so every copied value is stored as a string, and absent
            // keys stay DBNull.
            DataTable tb1 = new DataTable();
            DataTable tb2 = new DataTable();
            for (int i = 0; i < nameArray1.Length; i++)
            {
                tb1.Columns.Add(nameArray1[i]);
            }
            for (int i = 0; i < nameArray2.Length; i++)
            {
                tb2.Columns.Add(nameArray2[i]);
            }
            HashObject item;
            foreach (var term in detail1)
            {
                item = (HashObject)term;
                DataRow r = tb1.NewRow();
                for (int i = 0; i < nameArray1.Length; i++)
                {
                    if (item.ContainsKey(nameArray1[i])) r[nameArray1[i]] = item[nameArray1[i]];
                }
                tb1.Rows.Add(r);
            }

            foreach (var term in detail2)
            {
                item = (HashObject)term;
                DataRow r = tb2.NewRow();
                for (int i = 0; i < nameArray2.Length; i++)
                {
                    if (item.ContainsKey(nameArray2[i])) r[nameArray2[i]] = item[nameArray2[i]];
                }
                tb2.Rows.Add(r);
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The ids are passed as the raw posted objects, without conversion to string.
                dbHelper.AddParameter("@ptypeid", bdata["ptypeid"]);
                dbHelper.AddParameter("@ktypeid", bdata["ktypeid"]);
                dbHelper.AddParameter("@tb1", tb1);
                dbHelper.AddParameter("@tb2", tb2);
                result["ret"] = dbHelper.ExecuteReturnValueProcedure("Gp_InsertGoodsInitMan");
            }
            return result;
        }

        private IHashObject Get()
        {
            IHashObject result;
            string typeid = PageParams.GetValue<string>("typeid");
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // Joining stock ON 1=1 and then filtering to @ktypeid makes a header row exist even
            // when IniGoodsStocks has nothing for the pair. In that case b.ktypeid is NULL, the
            // CASE falls to ELSE, and qty, price and total come back as 0. No row returns if the
            // ptype or the stock id does not exist.
            string sql = "SELECT a.usercode,a.fullname,a.area,c.fullname as unitename,CASE WHEN b.ktypeid=@ktypeid THEN b.qty ELSE 0 END AS qty,CASE WHEN b.ktypeid=@ktypeid THEN b.price ELSE 0 END AS price,CASE WHEN b.ktypeid=@ktypeid THEN b.total ELSE 0 END AS total FROM ptype a LEFT JOIN stock k ON 1=1 LEFT JOIN IniGoodsStocks b ON a.typeid=b.Ptypeid AND k.TypeId=b.KtypeId LEFT JOIN Ptype_Units C ON a.baseunitid=c.UnitsId WHERE a.typeid=@typeid  AND k.typeid=@ktypeid ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                result = dbHelper.SelectFirstRow(sql);
            }

            sql = @"SELECT qty,price,total,producedate,validdate,goodsnumber FROM IniGoodsStocks WHERE PtypeId=@ptypeid AND Ktypeid=@ktypeid";
            DataTable tb1;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                tb1 = dbHelper.ExecuteSQL(sql);
            }
            result["details1"] = tb1;

            // The item join matches on both ItemId and Iscombined. Both joins are LEFT, so rows
            // without a matching item or cargo keep null names. A missing goodscostprice is
            // reported as 0.
            sql = @"SELECT a.cargoid,c.fullname as cargofullname,a.itemid,b.itemname,a.iscombined,a.goodsnumber,a.qty,a.nqty,a.producedate,a.validdate,ISNULL(a.goodscostprice,0) as goodscostprice FROM ini_goodsstocks_qty a LEFT JOIN v_item b ON a.ItemId=b.ItemId AND a.Iscombined=b.Iscombined  LEFT JOIN CargoType c ON a.CargoId=c.CargoId WHERE a.PtypeId=@ptypeid AND a.KtypeId=@ktypeid";
            DataTable tb2;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                tb2 = dbHelper.ExecuteSQL(sql);
            }
            result["details2"] = tb2;

            return result;
        }

        /// <summary>
        /// 检查商品是否已经开启生产日期和保质期
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool ItemProduct(string ptypeid)
        {
            return ServiceUtils.ItemProduct(ptypeid);
        }

        /// <summary>
        /// 检查商品是否已经开启生产序列号
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool GoodsNumProduct(string ptypeid)
        {
            return ServiceUtils.GoodsNumProduct(ptypeid);
        }

        private bool FloatNum()
        {
            string ptypeid = PageParams["typeid"].ToString();
            return ServiceUtils.FloatNum(ptypeid);
        }

        [WebMethod, NeedSyncProxy]
        public bool Account(string ktypeid)
        {
            // This returns the raw flag; Initialize stores the negated value under "account".
            return ServiceUtils.GetIniKflag(ktypeid);
        }

        [WebMethod]
        public decimal NqtyRate(string ptypeid)
        {
            return ServiceUtils.GetNqtyRate(ptypeid);
        }
    }
}
