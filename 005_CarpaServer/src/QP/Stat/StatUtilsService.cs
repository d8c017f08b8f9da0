/*
 * Exposes the product name and version held in AppUtils to the client as synchronous web methods.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Stat
{
    #region  Service代码
    public class StatUtilsService : WebService
    {
        [WebMethod, NeedSyncProxy]
        public string GetProductName()
        {
            return AppUtils.productName;
        }

        [WebMethod, NeedSyncProxy]
        public string GetQpVer()
        {
            return AppUtils.QPVer;
        }
    }
    #endregion
}
