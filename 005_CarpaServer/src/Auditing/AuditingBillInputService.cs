/*
 * Page service whose initialization only runs the base PageService setup; it carries NoNeedLogin
 * rather than NeedLogin.
 */
using System.Web;
using CarpaServer.AC;
using CarpaServer.Common;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    [NoNeedLogin]
    public class AuditingBillInputService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
