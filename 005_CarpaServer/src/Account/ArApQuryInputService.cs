/*
 * A page service marked NeedLogin whose Initialize adds nothing beyond the base PageService setup.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ArApQuryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
