/*
 * Serves the page that maintains the ProjOperator list. Initialize publishes two sources that
 * share the page parameters: the current operators under "infos" and the addable employees under
 * "selectinfos". The web methods insert or delete one operatorid row.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;


namespace CarpaServer.Service
{
    public class ProjoperatorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["infos"] = new OperatorDataSourceHelper(base.PageParams);
            Context["selectinfos"] = new AddOperatorDataSourceHelper(base.PageParams);
        }

        [WebMethod]
        public void DeleteOperator(string operatorID)
        {
            var dbHelper = AppUtils.CreateDbHelper();
            // A null id becomes an empty string, and single quotes are doubled so the value stays
            // inside the SQL literal.
            string sql = string.Format("delete from dbo.ProjOperator where operatorid = '{0}'", (operatorID ?? "").Replace("'", "''"));
            dbHelper.ExecuteNonQuerySQL(sql);
        }

        [WebMethod]
        public void AddOperator(string typeid)
        {
            var dbHelper = AppUtils.CreateDbHelper();
            // Quotes are doubled the same way; a null id inserts an empty operatorid.
            string sql = string.Format("insert into dbo.ProjOperator(operatorid) values('{0}')", (typeid ?? "").Replace("'", "''"));
            dbHelper.ExecuteNonQuerySQL(sql);
        }
    }
}
