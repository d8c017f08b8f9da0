/*
 * Serves a login-required page for managing operator logins. Initialize puts a pager data source,
 * built from the page parameters, and the current user's admin flag into the page context. Each
 * web method opens its own DbHelper in a using block, hands it to a new UserConfigHelper and
 * returns that helper's result. RemoveOperator also updates the page's cached data after a
 * successful removal.
 */
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class UserConfigBaseService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string stypeId = PageParams.GetValue<string>( "UserCode" , string.Empty );
            string name = PageParams.GetValue<string>( "FullName" , string.Empty );

            Context[ "dataSource" ] = new UserConfigBasePagerSource( PageParams );
            Context[ "isAdmin" ] = AppUtils.UserInfo.IsAdmin;
        }

        /// <summary>
        /// 清除限制
        /// </summary>
        [WebMethod]
        public bool ClearIPAddr( string eTypeID )
        {
            using ( DbHelper dbHelper = AppUtils.CreateDbHelper() )
            {
                UserConfigHelper objHelper = new UserConfigHelper( dbHelper );
                // An empty ID clears the IP limits of every operator; any other value clears only
                // that operator's row.
                if ( eTypeID == string.Empty )
                {
                    return objHelper.ClearIPAddress();
                }
                return objHelper.ClearIPAddress( eTypeID );
            }
        }

        /// <summary>
        /// 添加操作员
        /// </summary>
        [WebMethod]
        public int AddUser( string etypeID )
        {
            using ( DbHelper dbHelper = AppUtils.CreateDbHelper() )
            {
                UserConfigHelper objHelper = new UserConfigHelper( dbHelper );
                // The helper runs the login creation and the default login-time setting in one
                // transaction and returns -2 if either step throws.
                return objHelper.AddOperator( etypeID );
            }
        }

        /// <summary>
        /// 移除操作员
        /// </summary>
        [WebMethod]
        public int RemoveOperator( HashObject data, string typeId )
        {
            using ( DbHelper dbHelper = AppUtils.CreateDbHelper() )
            {
                // The posted row must carry an "etypeid" entry, which is the operator removed and
                // the key used to find the row in the cache.
                string etypeID = ( data[ "etypeid" ] ).ToString();
                UserConfigHelper objHelper = new UserConfigHelper( dbHelper );
                int result = objHelper.RemoveOperator( etypeID );
                // A non-negative procedure result counts as success, so only then is the row with
                // that EtypeID removed from the cached pager source named by typeId; a negative
                // result leaves the cache unchanged.
                if ( result >= 0 ) DeleteRowInPagerDataSourceCache( typeId , "EtypeID" , etypeID );
                return result;
            }
        }
    }
}
