/*
 * Abstract base for selectors needing no login; subclasses implement Query, exposed as a web
 * method.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NoNeedLogin]
    public abstract class QP_Selector_Service : PageService
    {
        [WebMethod,NeedSyncProxy]
        public abstract IHashObject Query(HashObject info);
    }
}
