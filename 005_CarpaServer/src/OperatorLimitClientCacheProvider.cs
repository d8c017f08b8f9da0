using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// Sends the logged-in operator's rights string (UserInfo.lim, loginuser's lim as Gp_GetAUserLim
    /// reads it) to the client cache under the name "operatorlimit", which the client's LimitUtils reads.
    /// </summary>
    public class OperatorLimitClientCacheProvider : IClientCacheProvider
    {
        public const string CacheName = "operatorlimit";

        public object GetData()
        {
            return UserInfo.lim ?? string.Empty;
        }
    }
}
