/*
 * Login-gated page service whose initialization only runs the base PageService setup and adds
 * nothing to the page context.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class PickingBillConditionService : PageService
    {
        /// <summary>
        /// 初始化函数
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
