/*
 * Login-only page service for the draft bill auditing filter page; it places a small object with
 * s1 set to true into Context as pds.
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


namespace CarpaServer.Vch
{
	[NeedLogin]
    public class DraftBillAudtingFilterService: PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject billtype = new HashObject();
            billtype["s1"] = true;
            Context["pds"] = billtype;
            
        }

       
    }
}
