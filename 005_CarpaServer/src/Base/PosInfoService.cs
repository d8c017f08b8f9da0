/*
 * Backs the POS list page. Initialize places a PosInfoPagerSource in Context["list"], which runs
 * Gp_GetPosInfo with ifDeleted 0 and querytype 0 forced into the page parameters. Delete removes
 * one PosInfo row by PosID.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;


namespace CarpaServer.Base
{
    public class PosInfoService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new PosInfoPagerSource(PageParams);
        }

        [WebMethod]
        public bool Delete(string posid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@posid", posid);
                // Removes the row outright. ValidateStart and ValidateBandingPos in
                // BranchInfoQueryResultService look for PosInfo rows, so deleting a branch's last
                // POS makes both return false.
                String sql = "DELETE FROM PosInfo WHERE PosID = @posid";
                int success = helper.ExecuteNonQuerySQL(sql);
                // False when no row had that PosID.
                return success != 0;
            }
        }
    }

    [Serializable]
    public class PosInfoPagerSource : XWDbPagerDataSource
    {
        public PosInfoPagerSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["ifDeleted"] = 0;
            // querytype is 0 here, while the branch list source passes 1 to its own procedure.
            queryParams["querytype"] = 0;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@ifDeleted", queryParams["ifDeleted"]);
            dbHelper.AddParameter("@querytype", queryParams["querytype"]);
            return dbHelper.ExecuteProcedure("Gp_GetPosInfo");
        }
    }
}
