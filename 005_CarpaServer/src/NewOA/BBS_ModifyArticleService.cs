/*
 * Login-required page service whose setup only runs the base PageService initialisation.
 */
using Galbenia.Web.Script;
using System.Web;
using Galbenia.Web.Ajax;


namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_ModifyArticleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
