using System.Web;
using CarpaServer.AC;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Audit = JaltaVio.PR.CheckRGMAC.Common;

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
