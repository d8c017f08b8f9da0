using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.QP.Stat.QuerySchemaSetService
    /// </summary>
    public class QuerySchemaSetServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public QuerySchemaSetServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.QuerySchemaSetService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public void SetDefault(String schemeId)
        /// </summary>
        public void SetDefault(String schemeId, WebServiceSucceedEventHandler onSuccess)
        {
			// SetDefault and DeleteScheme both send the scheme id under the key "schemeId", with a
			// capital I. The key must match the server signature.
			this.Invoke("SetDefault", new HashObject(new String[] { "schemeId" }, new Object[] { schemeId }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public void DeleteScheme(String schemeId)
        /// </summary>
        public void DeleteScheme(String schemeId, WebServiceSucceedEventHandler onSuccess)
        {
			// The server method returns void, so completion is the only signal onSuccess receives.
			this.Invoke("DeleteScheme", new HashObject(new String[] { "schemeId" }, new Object[] { schemeId }), onSuccess, null);
        }

    }
}
