/*
 * Login-required page service whose initialization adds nothing beyond the base PageService setup.
 */
namespace CarpaServer.Stat
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;

    [NeedLogin]
    public class SaleOrderCollectQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
