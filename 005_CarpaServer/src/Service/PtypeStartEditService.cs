/*
 * Edits the opening stock of one product in one warehouse. Initialize loads the current opening
 * row through Get, using the typeid and ktypeid page parameters. It also sets read-only and
 * enabled flags from the warehouse's initial flag. SaveDate first rewrites the iniGoodsStocks row
 * through IniModifyDbf, then on a second connection replaces the matching ini_GoodsStocks_qty row,
 * or removes the opening row again when the quantity is zero. Account and NqtyRate let the page
 * query the warehouse flag and the product rate on demand.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class PtypeStartEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string ptypeid=PageParams["typeid"].ToString();
            string ktypeid = PageParams["ktypeid"].ToString();
            Context["obj"]= Get();
            // IsReadOnly and IsEnabled are opposites of the same GetIniKflag result, which is
            // queried twice.
            Context["IsReadOnly"] = ServiceUtils.GetIniKflag(ktypeid);
            Context["IsEnabled"] = !ServiceUtils.GetIniKflag(ktypeid);
            Context["floatnum"] = FloatNum();
        }
        /// <summary>
        /// Returns the whole ptype row for the given id as SelectFirstRow yields it.
        /// </summary>
        public IHashObject PtypeStart(string ptypeid) {
            IHashObject ptype = null;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", ptypeid);
                ptype=db.SelectFirstRow("select * from ptype where typeid=@typeid");
            }
            return ptype;
        }
        public IHashObject Get()
        {
            IHashObject obj;
            string ptypeid = PageParams.GetValue<string>("typeid");
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // Joining stock ON 1=1 pairs the product with every warehouse, and WHERE then keeps
            // only the requested one. A row comes back even with no opening record; in that case
            // ktypeid, qty, price, total and nqty are null while code, name and base-unit name are
            // filled. The inner view holds only opening rows that also have a matching
            // ini_GoodsStocks_qty row.
            string szSqlStr = "SELECT p.typeid as ptypeid,p.usercode,p.fullname,w.fullname as unitename,v.ktypeid,v.qty,v.price,v.total,v.nqty " +
                              "FROM ptype p LEFT JOIN stock k ON 1=1 LEFT JOIN " +
                              "( SELECT a.ptypeid,a.ktypeid,a.qty,a.price,a.total,b.nqty FROM iniGoodsStocks a " +
                              "JOIN ini_GoodsStocks_qty b on a.ptypeid=b.ptypeid AND a.ktypeid=b.ktypeid ) v " +
                              "ON p.typeid=v.ptypeid AND k.TypeId=v.ktypeId LEFT JOIN Ptype_Units w ON p.baseunitid=w.UnitsId WHERE p.typeid=@ptypeid AND k.typeid=@ktypeid";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@ptypeid", ptypeid);
                db.AddParameter("@ktypeid", ktypeid);
                obj = db.SelectFirstRow(szSqlStr);
            }
            return obj;
        }
        [WebMethod]
        public bool SaveDate(Galbenia.Web.Script.HashObject obj)
        {

            // Step one replaces the opening row with the posted qty, price and total. A null value
            // converts to 0, and a non-numeric string makes Convert.ToDecimal throw before
            // anything is written.
            bool bret = IniModifyDbf(
                "ptype", obj["typeid"] as string, obj["ktypeid"] as string, "",
                Convert.ToDecimal(obj["qty"]), Convert.ToDecimal(obj["price"]),
                Convert.ToDecimal(obj["total"]), "", "", 0);
            if (bret)
            {
                // The quantity row is deleted first, so saving again never leaves two rows for the
                // same product and warehouse.
                string sql = "DELETE FROM ini_GoodsStocks_qty WHERE ptypeid=@ptypeid AND ktypeid=@ktypeid;";
                // Example: qty 0 turns the batch into two deletes, which remove the quantity row
                // and the opening row IniModifyDbf just inserted, so a zero opening stock leaves
                // no record.
                if (Convert.ToDecimal(obj["qty"]) != 0)
                {
                    // The new quantity row uses the warehouse's default cargo id. If no default
                    // row exists, @c keeps its initial 0, and ISNULL turns a null cargoId into 0.
                    sql += " DECLARE @c INT=0;SELECT @c=cargoId FROM cargotype WHERE isDefault=1 AND ktypeid=@ktypeid;INSERT INTO ini_GoodsStocks_qty (PtypeId,Ktypeid,CargoId,GoodsNumber,Qty,Nqty) VALUES(@ptypeid,@ktypeid,ISNULL(@c,0),'',@qty,@nqty);";
                }
                else
                    sql += " DELETE FROM IniGoodsStocks WHERE ptypeid=@ptypeid AND ktypeid=@ktypeid;";
                // This runs on a new DbHelper created after the one inside IniModifyDbf has been
                // disposed.
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    helper.AddParameter("@ptypeid", obj["typeid"]);
                    helper.AddParameter("@ktypeid", obj["ktypeid"]);
                    helper.AddParameter("@qty", Convert.ToDecimal(obj["qty"]));
                    helper.AddParameter("@nqty", Convert.ToDecimal(obj["nqty"]));
                    helper.ExecuteNonQuerySQL(sql);
                }
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Replaces the opening row for one product and warehouse by deleting it and then inserting
        /// it again. Price is cast to numeric(18,4) and total to numeric(18,2), so a total of
        /// 12.345 is stored as 12.35.
        /// </summary>
        public static bool IniModifyDbf(string dbName, string typeId, string stockId, string flag,
            decimal dQty, decimal price, decimal dTotal, string szInitComment, string stypeid, decimal preTotal)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                AppUtils.GetBaseInfo("ptype", typeId, 3);
                AppUtils.GetBaseInfo("stock", stockId, 3);

                string strCmd;
                strCmd = "delete from iniGoodsstocks where ptypeid=@delptypeid and ktypeid=@delktypeid";
                helper.AddParameter("@delptypeid", typeId);
                helper.AddParameter("@delktypeid", stockId);
                helper.ExecuteNonQuerySQL(strCmd);
                strCmd = "Insert into iniGoodsStocks"
                        + "(PtypeId,KtypeId,Qty,Price,Total) "
                        + "values(@insptypeid,@insktypeid,"
                        + "@insqty,CAST(@insprice as numeric(18,4)),"
                        + "CAST(@instotal AS numeric(18,2)))";
                helper.AddParameter("@insptypeid", typeId);
                helper.AddParameter("@insktypeid", stockId);
                helper.AddParameter("@insqty", dQty);
                helper.AddParameter("@insprice", price);
                helper.AddParameter("@instotal", dTotal);
                helper.ExecuteNonQuerySQL(strCmd);
                return true;
            }
        }
        /// <summary>
        /// Reads typeid again from the page parameters and returns ServiceUtils.FloatNum for that
        /// product; Initialize publishes the result as floatnum.
        /// </summary>
        private bool FloatNum()
        {
            string ptypeid = PageParams["typeid"].ToString();
            return ServiceUtils.FloatNum(ptypeid);
        }
        [WebMethod, NeedSyncProxy]
        public bool Account(string ktypeid)
        {
            // This is the same flag Initialize used for IsReadOnly and IsEnabled.
            return ServiceUtils.GetIniKflag(ktypeid);
        }
        [WebMethod]
        public decimal NqtyRate(string ptypeid)
        {
            return ServiceUtils.GetNqtyRate(ptypeid);
        }
    }
}
