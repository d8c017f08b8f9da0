/*
 * Saves an operator's login-time limits for a login-required page. Save tags the posted data with
 * an "etype" value and passes it to LogtinTimeSettingHelper on a new DbHelper that is disposed
 * afterwards.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// 登陆时间限制设置
    /// </summary>
    [NeedLogin]
    public class UserLoginTimeSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 保存
        /// </summary>
        [WebMethod]
        public void Save(HashObject data)
        {
            // "etype" is the posted etypeid followed directly by the current user's database name,
            // with no separator; for example "00001" and "db1" give "00001db1".
            data["etype"] =  string.Format("{0}{1}", data["etypeid"], AppUtils.UserInfo.Database );

            using ( DbHelper dbHelper = AppUtils.CreateDbHelper() )
            {
                LogtinTimeSettingHelper objHelper = new LogtinTimeSettingHelper( dbHelper );
                objHelper.SaveSettings( data );
            }
        }
    }
}
