/*
 * Lists and deletes permission templates. The page gets a pager data source whose query, run
 * through a helper, returns every OA_RightTemplateType row ordered by ID regardless of the page
 * parameters. delTemplate removes a template's detail rows and then the template itself.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_ColTemplateListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["TemplateList"] = new TemplateListPagerSource(PageParams);
        }

        [WebMethod]
        public bool delTemplate(HashObject obj)
        {
            int val = 0;
            bool boo = true;
            DbHelper DB;
            using (DB = AppUtils.CreateDbHelper())
            {
                DB.AddParameter("@id", obj["id"]);
                val = DB.ExecuteNonQuerySQL("DELETE FROM OA_RightTemplateDetail WHERE [TemplateID] = @id ");
                // The template row is deleted only when detail rows were removed, so a template
                // with no details stays and false is returned. A true result needs both deletes to
                // affect rows.
                if (val > 0)
                {
                    DB.AddParameter("@id", obj["id"]);
                    val = DB.ExecuteNonQuerySQL("DELETE FROM OA_RightTemplateType WHERE [ID] = @id ");
                }
                else
                    boo = false;
                if (val <= 0)
                    boo = false;
            }
            return boo;
        }
    }

    [Serializable]
    public class TemplateListPagerSource : XWDbPagerDataSource
    {
        public TemplateListPagerSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            TemplateListPagerSourceDataSourceHelper helper = new TemplateListPagerSourceDataSourceHelper(dbHelper);
            return GetResultTable(helper.DoQuery(queryParams));
        }

        /// <summary>
        /// Returns its argument unchanged; DoQuery routes the helper's result through it.
        /// </summary>
        public DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }

    internal class TemplateListPagerSourceDataSourceHelper
    {
        /// <summary>
        /// The helper reuses the pager's DbHelper rather than opening its own connection.
        /// </summary>
        private DbHelper dbHelper = null;
        public TemplateListPagerSourceDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string,object> queryParams)
        {
            string sql = "SELECT * FROM OA_RightTemplateType ORDER BY [ID]";

            DataTable result = dbHelper.ExecuteSQL(sql);
            return  result;
        }
    }
}
