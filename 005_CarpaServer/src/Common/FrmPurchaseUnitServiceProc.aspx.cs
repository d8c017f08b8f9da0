/*
 * Loads unit rows for a page that requires login. Initialize runs one fixed query and stores the
 * resulting table in the page context under "list".
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SelectorPtypeUnitService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = GetDataSource();
        }

        private DataTable GetDataSource()
        {
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only units whose extension row has RateType 1 are returned, as FullName and
                // UnitsId pairs. The inner join drops units that have no extension row.
                String sql = "SELECT b.FullName,b.UnitsId FROM PType_Units_Ext a INNER JOIN PType_Units b ON a.UnitsId=b.UnitsId WHERE a.RateType=1";
                return dbHelper.ExecuteSQL(sql);
            }
        }
    }
}
