/*
 * Adds nothing beyond the base page setup; callers must be logged in.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Pose
{
    // 销售统计
    [NeedLogin]
    public class PosSaleCashQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }


    }
}
