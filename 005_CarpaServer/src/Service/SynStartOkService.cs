/*
 * Declares three login-protected page services whose initialization runs only the base PageService
 * setup, so their pages get no extra context values from here.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [Galbenia.Web.Script.NeedLogin]
    public class StartOkGuide6Service : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
    [Galbenia.Web.Script.NeedLogin]
    public class StartOkGuide3Service : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
    [Galbenia.Web.Script.NeedLogin]
    public class StartOkGuide0Service : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
