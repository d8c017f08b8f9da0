/*
 * Returns the display names of the registered business data providers as a string list, the same
 * names GetBusinessData and GetBusinessParams accept.
 */
using System.Collections.Generic;
using Galbenia.Web.Common;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script.Internal {
    /// <summary>
    /// 返回业务数据查询列表
    /// </summary>
    public class BusinessDataListClientCacheProvider : IClientCacheProvider {


        #region IClientCacheProvider 成员

        public object GetData() {
            IList<string> result = new List<string>();
            foreach(string displayName in XWSettings.BusinessDataProviders.Keys){
                result.Add(displayName);
            }

            return result;
        }

        #endregion
    }
}
