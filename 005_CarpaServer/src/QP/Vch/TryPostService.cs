/*
 * Page service marked NoNeedLogin that passes the incoming page parameters unchanged to the page
 * as Context["bill"].
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Vch
{
    /// <summary>
    /// 单据试过账页面为OA，vip卡等模块共用。以后如果添加比价页面请用此页面
    /// 为了避免重复添加，因此添加此页面
    /// </summary>
    [NoNeedLogin]
    public class TryPostService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["bill"] = PageParams;
        }
    }
}
