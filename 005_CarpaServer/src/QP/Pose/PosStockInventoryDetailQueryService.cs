/*
 * Page service for the POS stock inventory detail query page; it requires login and adds nothing
 * to the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Pose
{
    /// <summary>
    /// PosStockInventoryDetailQuery 服务端脚本
    /// </summary>
    [NeedLogin]
    public class PosStockInventoryDetailQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
