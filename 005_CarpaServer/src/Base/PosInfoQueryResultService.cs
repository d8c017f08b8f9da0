/*
 * Serves the POS info query page. A pager source runs Gp_GetPosInfo with the page's user code and
 * full name, and a web method deletes one PosInfo row by its id.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class PosInfoQueryResultService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new PosInfoWithParamsPagerSource(PageParams);
        }

        [WebMethod]
        public bool Delete(string posid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The id is bound as a parameter rather than joined into the SQL text.
                dbHelper.AddParameter("@posid", posid);
                string sqlSentence = "DELETE FROM PosInfo WHERE PosID = @posid";
                int result = dbHelper.ExecuteNonQuerySQL(sqlSentence);
                // Returns true whenever the affected count is not zero, so an unknown posid gives
                // false.
                return result != 0;
            }
        }
    }

    [Serializable]
    public class PosInfoWithParamsPagerSource : XWDbPagerDataSource
    {
        public PosInfoWithParamsPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // These two values overwrite whatever the page sent, so every query uses ifDeleted 0
            // and querytype 1.
            queryParams["ifDeleted"] = 0;
            queryParams["querytype"] = 1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@ifDeleted", queryParams["ifDeleted"]);
            dbHelper.AddParameter("@querytype", queryParams["querytype"]);
            // usercode and fullname are passed exactly as the page sent them.
            dbHelper.AddParameter("@usercode", queryParams["usercode"]);
            dbHelper.AddParameter("@fullname", queryParams["fullname"]);
            return dbHelper.ExecuteProcedure("Gp_GetPosInfo");
        }
    }

}
