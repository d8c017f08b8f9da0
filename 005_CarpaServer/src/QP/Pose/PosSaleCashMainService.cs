/*
 * A login-gated page service that places a cash-sale data source, built from the page parameters,
 * in the context under list.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Pose
{
    [NeedLogin]
    public class PosSaleCashMainService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new PosSaleCashMainDataSource(PageParams);
        }
    }
}
