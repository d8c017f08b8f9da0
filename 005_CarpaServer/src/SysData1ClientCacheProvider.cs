/*
 * Supplies SysData1.Data as the object served under the client cache name sysdata1.
 */
namespace CarpaServer
{
    using Galbenia.Web.Script;
    public class SysData1ClientCacheProvider : IClientCacheProvider
    {
        public const string CacheName = "sysdata1";

        #region IClientCacheProvider 成员

        public object GetData()
        {
            return SysData1.Data;
        }

        #endregion
    }
}
