/*
 * Login-only page service for the bill audit panel input page; it puts the audit bill type names
 * from StatUtils into Context as billTypes.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Stat;


namespace CarpaServer.Auditing
{
	[NeedLogin]
    public class AuditingBillPlateInputService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            this.Context["billTypes"] = StatUtils.GetAuditBillTypeNames();
        }
    }
}
