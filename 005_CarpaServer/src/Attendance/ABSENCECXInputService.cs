/*
 * Login-only page service for the absence query input page; after base setup it ensures page
 * parameter notre is set, using 0 as its value.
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
namespace CarpaServer.Attendance
{
	[NeedLogin]
    public class ABSENCECXInputService : PageService
    {
        
		

        public override void Initialize()
        {
            base.Initialize();
            this.PageParams.CheckSetValue("notre", 0);
        }
    }
}
