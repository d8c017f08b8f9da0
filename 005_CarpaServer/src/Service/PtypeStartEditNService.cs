/*
 * Edits the opening stock of one ptype in one stock, keyed by typeid and ktypeid. Initialize loads
 * a header row with its detail rows into "bill", along with a FloatNum flag and an account flag.
 * Add packs the client's detail rows into a DataTable. It passes that table as @tb, with the
 * header quantities, to Gp_InsertGoodsInitMV. The remaining web methods forward to ServiceUtils
 * helpers.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class PtypeStartEditNService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["bill"] = Get();
            this.Context["floatnum"] = FloatNum();
            //N20130222帐套选择属性显示
            this.Context["account"] = !ServiceUtils.GetIniKflag(this.PageParams.GetValue<string>("ktypeid"));
        }
        [WebMethod]
        public IHashObject GetItemInfo(string ptypeid)
        {
          // Only goods whose customitemid is set produce a row.
          string sql= "SELECT customitemid,customitemfrom,customitemname FROM ptype WHERE typeid=@ptypeid AND customitemid IS NOT NULL";
          using (DbHelper dbHelper = AppUtils.CreateDbHelper())
          {
              dbHelper.AddParameter("@ptypeid", ptypeid);
              return dbHelper.SelectFirstRow(sql);
          }
        }
        [WebMethod]
        public HashObject  Add(IHashObject bdata )
        {
            object[] details = bdata["details"] as object[];
            HashObject retvalue = new HashObject();
            retvalue["msg"] = string.Empty;
            // Each detail becomes one DataTable row with these six columns. A key missing from a
            // detail leaves that cell DBNull.
            string[] columns = { "qty", "cargoid", "goodsnumber", "itemid","nqty","iscombined" };
            DataTable dt = new DataTable();
            for (int i = 0; i < columns.Length; i++)
            {
                dt.Columns.Add(columns[i]);
            }
            foreach (HashObject item in details)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < columns.Length; i++)
                {
                    if(item.ContainsKey(columns[i]))dr[columns[i]]=item[columns[i]];
                }
                dt.Rows.Add(dr);
            }
            using (DbHelper dbh =AppUtils.CreateDbHelper() )
            {
                dbh.AddParameter("@ptypeid", bdata["ptypeid"]);
                dbh.AddParameter("@ktypeid", bdata["ktypeid"]);
                dbh.AddParameter("@qty", bdata["qty"]);
                dbh.AddParameter("@price", bdata["price"]);
                dbh.AddParameter("@total", bdata["total"]);
                dbh.AddParameter("@tb", dt);
                // ret holds the procedure's return value. msg is always returned as an empty
                // string.
                retvalue["ret"] = dbh.ExecuteReturnValueProcedure("Gp_InsertGoodsInitMV");       
            }
            return retvalue;
        }
        private IHashObject Get()
        {
            IHashObject retvalue;
            string typeid = PageParams.GetValue<string>("typeid");
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // Stock is cross-joined with ON 1=1 and then filtered by @ktypeid, which pins it to
            // the one stock. When IniGoodsStocks has no row for that goods and stock, b.ktypeid is
            // NULL and the CASE falls to ELSE. qty, price and total are then 0.
            string sql = "SELECT a.usercode,a.fullname,a.area,c.fullname as unitename,CASE WHEN b.ktypeid=@ktypeid THEN b.qty ELSE 0 END AS qty,CASE WHEN b.ktypeid=@ktypeid THEN b.price ELSE 0 END AS price,CASE WHEN b.ktypeid=@ktypeid THEN b.total ELSE 0 END AS total  FROM ptype a LEFT JOIN stock k ON 1=1 LEFT JOIN IniGoodsStocks b ON a.typeid=b.Ptypeid AND k.TypeId=b.KtypeId LEFT JOIN Ptype_Units c ON a.baseunitid=c.UnitsId WHERE a.typeid=@typeid  AND k.typeid=@ktypeid ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                retvalue = dbHelper.SelectFirstRow(sql);
            }
            // Detail rows come from ini_goodsstocks_qty for the same goods and stock. The item
            // name is matched on both ItemId and Iscombined.
            sql = "SELECT a.cargoid,c.fullname as cargofullname,a.itemid,b.itemname,a.iscombined,a.goodsnumber,a.qty,a.nqty,a.producedate,a.validdate FROM ini_goodsstocks_qty a LEFT JOIN v_item b ON a.ItemId=b.ItemId AND a.Iscombined=b.Iscombined LEFT JOIN CargoType c ON a.CargoId=c.CargoId WHERE a.PtypeId=@ptypeid AND a.KtypeId=@ktypeid";
            DataTable dt;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", typeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                dt = dbHelper.ExecuteSQL(sql);
            }
            // The details table is attached to the header row, so the page gets header and lines
            // in one object.
            retvalue["details"] = dt;
            return retvalue;
        }

        [WebMethod,NeedSyncProxy]
        public bool ItemProduct(string ptypeid)
        {
            return ServiceUtils.ItemProduct(ptypeid);
        }

        [WebMethod, NeedSyncProxy]
        public bool GoodsNumProduct(string ptypeid)
        {
            return ServiceUtils.GoodsNumProduct(ptypeid);
        }

        private bool FloatNum()
        {
            // The flag depends only on the goods typeid from the page, not on the stock.
            string typeid = this.PageParams["typeid"].ToString();
            return ServiceUtils.FloatNum(typeid);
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
