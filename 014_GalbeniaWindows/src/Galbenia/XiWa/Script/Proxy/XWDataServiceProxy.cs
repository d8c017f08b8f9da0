using System.Collections;
using Carpa.Net;

namespace Galbenia.XiWa.Script.Proxy
{
    using HashObject = Carpa.Collections.HashObject;

    /// <summary>
    /// The server framework's XWDataService: the base-info data of the XiWa controls.
    /// </summary>
    public class XWDataServiceProxy : WebServiceProxy
    {
        public XWDataServiceProxy()
            : base("Galbenia.Web/Galbenia.XiWa.Script.XWDataService.ajax")
        {
        }

        /// <summary>
        /// The rows of the base info typeName (ptype, btype, ...) whose parent is parentId.
        /// </summary>
        public void GetBaseInfoChildren(string typeName, string parentId, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke("GetBaseInfoChildren", new HashObject(new[] { "typeName", "parentId" }, typeName, parentId), onSuccess);
        }
    }
}
