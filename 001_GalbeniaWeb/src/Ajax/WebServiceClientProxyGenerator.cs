using System;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// What a page's client needs to know of the web methods behind it.
    /// </summary>
    internal static class WebServiceClientProxyGenerator
    {
        /// <summary>
        /// Whether the class of "&lt;assembly&gt;/&lt;Namespace.Class&gt;.ajax" has a [WebMethod];
        /// false when there is no such class.
        /// </summary>
        internal static bool HasWebServiceMethod(string servicePath)
        {
            try
            {
                return WebServiceData.GetWebServiceData(servicePath).MethodCount > 0;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
