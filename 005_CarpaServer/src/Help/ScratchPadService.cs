/*
 * Backs a scratch pad for logged-in users: one web method reads the current user's pads with
 * position, size, text, style and opacity, and another executes a SQL string supplied by the
 * caller.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Help
{
    // 便签本
    [NeedLogin]
    public class ScratchPadService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod , NeedSyncProxy]
        public DataTable GetSpByUserId(string userId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                
                string sql = "select SP_ID,SP_X,SP_Y,Width,Hight,SP_Text,Style,Opacity from ScratchPad where USERID=@userId order by SP_ID;";
                // The filter takes the logged-in user's ID from AppUtils.UserInfo, so rows
                // returned belong to the session user, ordered by SP_ID.
                dbHelper.AddParameter("@userId", AppUtils.UserInfo.UserID);

                return dbHelper.ExecuteSQL(sql);
            }
        }

        [WebMethod, NeedSyncProxy]
        public void ExecSpSql(string strSql)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.ExecuteNonQuerySQL(strSql);
            }
        }
    }
}
