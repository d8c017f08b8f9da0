/*
 * Shows the OA_Message row count on the page and moves messages on request. ExecuteMove passes
 * moveNum straight to Web_OA_MessageMove, and each call opens and disposes its own DbHelper.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;



namespace CarpaServer.NewOA
{
    /// <summary>
    /// BBS_ColMessageMove 的摘要说明
    /// </summary>
    [NeedLogin]
    public class BBS_ColMessageMoveService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["messageCount"] = MessageCount();
        }

        private int MessageCount()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Counts the rows of the whole OA_Message table.
                return helper.GetCount("OA_Message");
            }
        }

        [WebMethod]
        public void ExecuteMove(int moveNum)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.ExecuteNonQueryProcedure("Web_OA_MessageMove", moveNum);
            }
        }
    }
}
