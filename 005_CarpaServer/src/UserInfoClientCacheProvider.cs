using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer
{
    /// <summary>
    /// Sends UserInfo.Data to the client under the cache name "userinfo".
    /// </summary>
    public class UserInfoClientCacheProvider : IClientCacheProvider
    {
        public const string CacheName = "userinfo";
        public object GetData()
        {
            return UserInfo.Data;
        }
    }
}
