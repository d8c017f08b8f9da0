/*
 * Serves an item balance page. Initialize fills Context with the foreign-currency column flag, a
 * paged data source, the stype name and the selected currency's name. ItemBalanceDatasource passes
 * the page parameters to the Web_ItemBalanceQuery procedure. It then drops rows whose itemnid is
 * -1 and indents each fullname by its level. The GetItemnids web method returns a comma-separated
 * list of item ids under an item-type prefix.
 */
using System;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Carpa;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ItemBalanceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            SetContext();
        }

        private void SetContext()
        {
            Context["colvisible"] = SysData.IsForeignCurrency;
            Context["ItemBalanceDataSource"] = new ItemBalanceDatasource(PageParams);
            Context["stype"] = PageParams["stypename"];
            Context["cidname"] = GetCidName();
        }

        /// <summary>
        /// Returns the cname of the first ciddata entry whose cid equals PageParams cid, or an
        /// empty string when none matches; both values must hold the cast types or the casts throw.
        /// </summary>
        private string GetCidName()
        {
            object[] cidlist = (object[])PageParams["ciddata"];
            int cid = (int)PageParams["cid"];
            foreach (object obj in cidlist)
            {
                IHashObject o = (IHashObject)obj;
                if (o.GetValue<int>("cid") == cid)
                    return o.GetValue<string>("cname");
            }
            return "";
        }

        [WebMethod]
        public string GetItemnids(string typeid, string stypeid)
        {

            StringBuilder sbItemnid = new StringBuilder();
            sbItemnid.Append("SELECT b.itemId FROM dbo.ItemType a ");
            sbItemnid.Append("  INNER JOIN dbo.ItemType_Item b ON a.nId = b.itemTypeId ");
            // LIKE @typeid + '%' matches the given type id and every id starting with it, so "01"
            // also matches "0102".
            sbItemnid.Append(" WHERE a.STypeid = @stypeid AND a.typeId LIKE @typeid + '%' AND a.Attribute = 2");
            string itemnids = string.Empty;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Null arguments are sent as empty strings instead of null parameters.
                db.AddParameter("@stypeid", stypeid ?? "");
                db.AddParameter("@typeid", typeid ?? "");
                DataTable dtItems = db.ExecuteSQL(sbItemnid.ToString());
                foreach (DataRow dr in dtItems.Rows)
                {
                    // Each id gets a leading comma, so ids 5 and 8 build ",5,8"; the leading comma
                    // is cut below to give "5,8", and no rows give an empty string.
                    itemnids += "," + dr["itemId"];
                }
            }
            return itemnids != "" ? itemnids.Substring(1) : "";
        }

    }


    [Serializable]
    public class ItemBalanceDatasource : XWDbPagerDataSource
    {
        public ItemBalanceDatasource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters become the query parameters that DoQuery reads each time it
            // runs.
            queryParams = pageParams;            
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {            
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            dbHelper.AddParameter("@itemIds", queryParams["itemids"]);
            dbHelper.AddParameter("@cid", queryParams["cid"]);
            dbHelper.AddParameter("@level", queryParams["level"]);
            // Boolean options are sent to the procedure as 1 or 0 rather than as bool values.
            dbHelper.AddParameter("@allLevel", queryParams.GetValue<bool>("alllevel") ? 1 : 0);
            dbHelper.AddParameter("@startDate", queryParams["startdate"]);
            dbHelper.AddParameter("@endDate", queryParams["enddate"]);
            dbHelper.AddParameter("@noshowZero", queryParams.GetValue<bool>("noshowzero") ? 1 : 0);
            dbHelper.AddParameter("@itemtypeid", queryParams["itemtypeid"]);
            DataTable dt = dbHelper.ExecuteProcedure("Web_ItemBalanceQuery");
            return ProcessData(dt);
        }

        private DataTable ProcessData(DataTable oldDt)
        {
            // Clone copies only the schema, so the result starts empty and receives filtered
            // copies of the rows.
            DataTable dt = oldDt.Clone();
            foreach (DataRow dr in oldDt.Rows)
            {
                // Rows with itemnid -1 are left out of the page data.
                if (Convert.ToInt32(dr["itemnid"]) == -1)
                    continue;
                DataRow newDr = dt.NewRow();
                // The values are copied into a row created by the cloned table, because a row from
                // oldDt cannot be added to dt.
                newDr.ItemArray = (object[])dr.ItemArray.Clone();
                FormatName(ref newDr);
                dt.Rows.Add(newDr);
            }
            return dt;
        }

        private void FormatName(ref DataRow row)
        {
            // The depth is read from the column named leveal; each level adds two spaces, so level
            // 2 puts four spaces before the name.
            int level = Convert.ToInt32(row["leveal"]);
            string empty = "";
            for (int i = 0; i < level; i++)
            {
                empty += "  ";
            }
            row["fullname"] = empty + row["fullname"];
        }
    }

}
