/*
 * Serves a login-only page that enters or edits lend and borrow quantities kept in inigoodslend
 * for one btypeid, ptypeid and ktypeid. In edit mode, Initialize loads the existing rows and the
 * product's base unit name into the page context, together with per-product and per-ktypeid flags.
 * Add sends the edited detail lines to the Gp_InsertLendInit stored procedure as one table
 * parameter. The other web methods let the page query item, goods-number, account and rate
 * settings through ServiceUtils.
 */
namespace CarpaServer.LendBorrow
{
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer.Common;
    using System.Data;

    [NeedLogin]
    public class LendStartEdit1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["bill"] = Get();
            base.Context["floatnum"] = FloatNum();
            // account holds the negation of GetIniKflag for the page's ktypeid, while the Account
            // web method returns the flag without negating it.
            base.Context["account"] = !CarpaServer.Service.ServiceUtils.GetIniKflag(base.PageParams.GetValue<string>("ktypeid"));
        }

        [WebMethod]
        public HashObject Add(IHashObject bdata)
        {
            object[] objArray = bdata["details" ] as object[];
            HashObject obj2 = new HashObject();
            obj2["msg"] = string.Empty;
            // This list fixes both the set and the order of columns in the table sent as @tb, so
            // changing it changes what the procedure receives.
            string[] strArray = new string[] { "qty", "goodsnumber", "itemid", "nqty", "iscombined", "lend", "lendnqty", "borrow", "borrownqty" };
            DataTable table = new DataTable();
            for (int i = 0; i < strArray.Length; i++)
            {
                table.Columns.Add(strArray[i]);
            }
            foreach (HashObject obj3 in objArray)
            {
                DataRow row = table.NewRow();
                // Only keys present in a detail are copied; columns it lacks stay DBNull in that
                // row, and keys outside the list are ignored.
                for (int j = 0; j < strArray.Length; j++)
                {
                    if (obj3.ContainsKey(strArray[j]))
                    {
                        row[strArray[j]] = obj3[strArray[j]];
                    }
                }
                table.Rows.Add(row);
            }
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@btypeid", bdata["btypeid"]);
                helper.AddParameter("@ptypeid", bdata["ptypeid"]);
                helper.AddParameter("@ktypeid", bdata["ktypeid"]);
                helper.AddParameter("@tb", table);
                // msg is always empty; the procedure's return value goes back to the page as ret.
                obj2["ret"] = helper.ExecuteReturnValueProcedure("Gp_InsertLendInit");
            }
            return obj2;
        }

        /// <summary>
        /// Returns null unless the page mode is edit, so a new entry starts with no bill.
        /// </summary>
        private IHashObject Get()
        {
            if (base.PageParams.GetValue<string>("mode", string.Empty) != "edit")
            {
                return null;
            }
            string str = (string)base.PageParams["btypeid"];
            string str2 = (string)base.PageParams["ptypeid"];
            string str3 = (string)base.PageParams["ktypeid"];
            // Signed quantities are split into two non-negative columns: a.qty 5 gives borrowx 5
            // and lendx 0, while -5 gives borrowx 0 and lendx 5; nqty is split the same way into
            // borrownqtyx and lendnqtyx. The item name comes from v_item, matched on both ItemId
            // and Iscombined.
            string cmdText = " SELECT CASE WHEN a.qty>0 THEN a.qty ELSE 0 END AS borrowx,CASE WHEN a.qty<0 THEN -a.qty ELSE 0 END AS lendx,a.goodsnumber,a.itemid,a.nqty,a.iscombined,b.itemname AS itemname,CASE WHEN a.nqty>0 THEN a.nqty ELSE 0 END AS borrownqtyx,CASE WHEN a.nqty<0 THEN -a.nqty ELSE 0 END AS lendnqtyx,a.lendqty as lend,a.nlendqty as lendnqty,a.borrowqty as borrow,a.nborrowqty as borrownqty FROM inigoodslend a LEFT JOIN v_item b ON a.ItemId=b.ItemId AND a.Iscombined=b.Iscombined  WHERE a.btypeid=@btypeid AND a.ptypeid=@ptypeid AND a.ktypeid=@ktypeid ";
            DataTable table = null;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@btypeid", str);
                helper.AddParameter("@ptypeid", str2);
                helper.AddParameter("@ktypeid", str3);
                table = helper.ExecuteSQL(cmdText);
            }
            IHashObject obj2 = null;
            // The second query gives the product's base unit name, or an empty string when no unit
            // row matches; its row becomes the returned bill.
            cmdText = "SELECT a.typeid as ptypeid,ISNULL(b.fullname,'') AS unitename FROM Ptype a LEFT JOIN Ptype_Units b ON a.baseUnitId=b.UnitsId WHERE a.typeid=@ptypeid";
            using (DbHelper helper2 = AppUtils.CreateDbHelper())
            {
                helper2.AddParameter("@ptypeid", str2);
                obj2 = helper2.SelectFirstRow(cmdText);
            }
            // Display names come from the page parameters, not the database, and the detail table
            // is attached as details.
            obj2["btypeid"] = str;
            obj2["bfullname"] = base.PageParams["bfullname"];
            obj2["ktypeid"] = str3;
            obj2["kfullname"] = base.PageParams["kfullname"];
            obj2["pfullname"] = base.PageParams["pfullname"];
            obj2["details"] = table;
            return obj2;
        }

        [WebMethod]
        public IHashObject GetItemInfo(string ptypeid)
        {
            // A product whose customitemid is NULL yields no row.
            string cmdText = " SELECT customitemid,customitemfrom,customitemname FROM ptype WHERE typeid=@ptypeid AND customitemid IS NOT NULL ";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@ptypeid", ptypeid);
                return helper.SelectFirstRow(cmdText);
            }
        }

        private bool FloatNum()
        {
            string str = base.PageParams["ptypeid"].ToString();
            return CarpaServer.Service.ServiceUtils.FloatNum(str);
        }

        [NeedSyncProxy, WebMethod]
        public bool ItemProduct(string ptypeid)
        {
            return CarpaServer.Service.ServiceUtils.ItemProduct(ptypeid);
        }

        [NeedSyncProxy, WebMethod]
        public bool GoodsNumProduct(string ptypeid)
        {
            return CarpaServer.Service.ServiceUtils.GoodsNumProduct(ptypeid);
        }

        [NeedSyncProxy, WebMethod]
        public bool Account(string ktypeid)
        {
            return CarpaServer.Service.ServiceUtils.GetIniKflag(ktypeid);
        }

        [WebMethod]
        public decimal NqtyRate(string ptypeid)
        {
            return CarpaServer.Service.ServiceUtils.GetNqtyRate(ptypeid);
        }
    }
}
