/*
 * Login-only page service that copies the titlename and fullname page parameters into Context; it
 * sets nothing else.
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

namespace CarpaServer.Base
{
	[NeedLogin]
    public class Ac_ItemLineConditionService : PageService
    {

		 

        public override void Initialize()
        {
            base.Initialize();
            this.Context["titlename"] = this.PageParams["titlename"];
            this.Context["fullname"] = this.PageParams["fullname"];




        }
    }
}
