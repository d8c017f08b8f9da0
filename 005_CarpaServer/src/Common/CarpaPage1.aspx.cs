/*
 * A login-required page service whose initialization only runs the base page setup.
 */
namespace CarpaServer.Common
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    [NeedLogin]
    public class CarpaPage1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
