/*
 * A page service marked as not needing login; initialization only runs the base setup.
 */
namespace CarpaServer.GiveBill
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    [NoNeedLogin]
    public class GiveBillGlInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
