/*
 * Backs a page that edits stock figures for one product in one warehouse, identified by the typeid
 * and ktypeid page parameters. Initialize loads a header row plus two detail lists for that pair,
 * and a float flag and a warehouse flag from ServiceUtils. Add takes the edited lists back,
 * rebuilds them as two DataTables and passes them with both ids to Gp_InsertGoodsInitFIFO. The
 * remaining web methods are single lookups on ptype or ServiceUtils.
 */
using System.Web;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class PtypeStartEdit1NService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["bill"] = this.Get();
            Context["floatnum"] = this.FloatNum();
            // account is the negation of ServiceUtils.GetIniKflag for the ktypeid, while the
            // Account web method returns the flag without negation.
            Context["account"] = !ServiceUtils.GetIniKflag(PageParams.GetValue<string>("ktypeid")) ;           
        }

        [WebMethod]
        public IHashObject GetItemInfo(string ptypeid) 
        {
            // Returns the custom item fields only for a product whose customitemid is set.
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
            // details1 and details2 are expected as arrays whose elements are cast to HashObject
            // in the loops below.
            object[] details1 = bdata["details1"] as object[];
            object[] details2 = bdata["details2"] as object[];

            HashObject result = new HashObject();
            // These arrays fix the columns, in this order, of the two tables sent to the
            // procedure: three for details1 and six for details2.
            string[] fieldarr1 = { "qty", "price", "total" };
            string[] fieldarr2 = { "qty", "cargoid", "goodsnumber", "itemid", "nqty", "iscombined" };

            // The columns are added without a type, so both tables hold string columns.
            DataTable tb1 = new DataTable();
            DataTable tb2 = new DataTable();

            for (int i = 0; i < fieldarr1.Length; i++)
            {
                tb1.Columns.Add(fieldarr1[i]);
            }

            for (int i = 0; i < fieldarr2.Length; i++)
            {
                tb2.Columns.Add(fieldarr2[i]);
            }

            foreach (HashObject item in details1)
            {
                DataRow newRow = tb1.NewRow();

                for (int i = 0; i < fieldarr1.Length; i++)
                {
                    // A field missing from an item leaves that cell as DBNull, so partial rows are
                    // still sent.
                    if (item.ContainsKey(fieldarr1[i]))
                        newRow[fieldarr1[i]] = item[fieldarr1[i]];
                }

                tb1.Rows.Add(newRow);
            }

            foreach (HashObject item in details2)
            {
                DataRow newRow = tb2.NewRow();

                for (int i = 0; i < fieldarr2.Length; i++)
                {
                    if (item.ContainsKey(fieldarr2[i]))
                        newRow[fieldarr2[i]] = item[fieldarr2[i]];
                }

                tb2.Rows.Add(newRow);
            }

            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", bdata["ptypeid"]);
                dbHelper.AddParameter("@ktypeid", bdata["ktypeid"]);
                dbHelper.AddParameter("@tb1", tb1);
                dbHelper.AddParameter("@tb2", tb2);
                // result carries only the procedure's return value, under "ret".
                result["ret"] = dbHelper.ExecuteReturnValueProcedure("Gp_InsertGoodsInitFIFO");
            }

            return result;
        }

        /// <summary>
        /// Runs three queries for the same product and warehouse pair, each with its own DbHelper,
        /// and combines them into one hash object with details1 and details2 added.
        /// </summary>
        private IHashObject Get()
        {
            IHashObject obj;

            string ptypeid = PageParams.GetValue<string>("typeid");
            string ktypeid = PageParams.GetValue<string>("ktypeid");

            // The stock join on 1=1, filtered to k.typeid=@ktypeid, supplies exactly that
            // warehouse. The product row therefore still comes back when IniGoodsStocks has no
            // entry, and the CASE expressions then turn the missing qty, price and total into 0.
            string sql = "SELECT a.usercode,a.fullname,a.area,c.fullname as unitename,CASE WHEN b.ktypeid=@ktypeid THEN b.qty ELSE 0 END AS qty,CASE WHEN b.ktypeid=@ktypeid THEN b.price ELSE 0 END AS price,CASE WHEN b.ktypeid=@ktypeid THEN b.total ELSE 0 END AS total " +
                         " FROM ptype a " +
                         " LEFT JOIN stock k ON 1=1 " +
                         " LEFT JOIN IniGoodsStocks b ON a.typeid=b.Ptypeid AND k.TypeId=b.KtypeId " +
                         " LEFT JOIN Ptype_Units C ON a.baseunitid=c.UnitsId " +
                         " WHERE a.typeid=@typeid  AND k.typeid=@ktypeid " ; //非批次         

            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {             
                dbHelper.AddParameter("@typeid", ptypeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                obj = dbHelper.SelectFirstRow(sql);
            }          

            sql = "SELECT qty,price,total " +
                  "FROM IniGoodsStocks " +
                  "WHERE PtypeId=@ptypeid AND Ktypeid=@ktypeid";// 非批次

            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                // details1 holds qty, price and total, the same three fields Add reads back from
                // details1.
                obj["details1"] = dbHelper.ExecuteSQL(sql);
            }

            // details2 returns the six fields Add sends back plus display names and dates that Add
            // does not send.
            sql = "SELECT a.cargoid,c.fullname as cargofullname,a.itemid,b.itemname,a.iscombined,a.goodsnumber,a.qty,a.nqty,a.producedate,a.validdate " +
                 "FROM ini_goodsstocks_qty a " +
                 "LEFT JOIN v_item b ON a.ItemId=b.ItemId AND a.Iscombined=b.Iscombined " +
                 "LEFT JOIN CargoType c ON a.CargoId=c.CargoId "+              
                 "WHERE a.PtypeId=@ptypeid AND a.KtypeId=@ktypeid";

            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                obj["details2"] = dbHelper.ExecuteSQL(sql);
            }

            return obj;
        }

        /// <summary>
        /// 是否为自动组装拆卸产品
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public bool ItemProduct(string ptypeid)
        {
            return ServiceUtils.ItemProduct(ptypeid);
        }

        private bool FloatNum()
        {
            // Uses the same typeid page parameter that Get reads as the product id.
            string ptypeid = PageParams["typeid"].ToString();

            return ServiceUtils.FloatNum(ptypeid);
        }

        [NeedSyncProxy]
        [WebMethod]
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
