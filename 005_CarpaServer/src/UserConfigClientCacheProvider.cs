/*
 * Supplies the current user's configuration data to the client cache under the name userconfig.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;


namespace CarpaServer
{
    public class UserConfigClientCacheProvider : IClientCacheProvider
    {
        public const string CacheName = "userconfig";

        public object GetData()
        {
            return UserConfig.Data;
        }
    }
}
