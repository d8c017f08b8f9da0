using Galbenia.Web.Script;

namespace CarpaServer.DoubleCheck
{
    /// <summary>
    /// 操作员的安全钥匙（LoginUser 的 lockid、lockLevel，登录时按它们检查），同权限页的绑定（PowerPageHelper.DogBind）
    /// </summary>
    public class SecurityKeyManagementHelper
    {
        private readonly DbHelper dbHelper;

        public SecurityKeyManagementHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 把安全钥匙 key（级别 lockRank）绑定给操作员 etypeid：已绑定给别的操作员时为 -1，否则为绑定改动的行数
        /// </summary>
        public int SecurityBind(string etypeid, string key, int lockRank)
        {
            dbHelper.AddParameter("@etypeid", etypeid);
            dbHelper.AddParameter("@lockid", key);
            if (dbHelper.SelectFirstRow("SELECT lockid FROM LoginUser WHERE etypeid <> @etypeid AND lockid = @lockid") != null)
                return -1;
            dbHelper.AddParameter("@etypeid", etypeid);
            dbHelper.AddParameter("@lockid", key);
            dbHelper.AddParameter("@lockLevel", lockRank);
            return dbHelper.ExecuteNonQuerySQL("UPDATE LoginUser SET lockid = @lockid, lockLevel = @lockLevel WHERE etypeid = @etypeid");
        }
    }
}
