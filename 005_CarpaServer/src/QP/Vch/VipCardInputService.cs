/*
 * Page service that, after the base setup, copies the card code (empty when absent), bill date and
 * pword page parameters into the page context for client script.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class VipCardInputService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            string cardCode = PageParams.GetValue<string>("cardcode", "");
            string billdate = PageParams.GetValue<string>("billdate");
            Context["VipCardCode"] = cardCode;
            Context["billDate"] = billdate;
            Context["Pword"] = PageParams.GetValue<string>("pword");
        }
	}
}
