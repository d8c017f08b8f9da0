/*
 * Marked NeedLogin; its Initialize only performs the base PageService setup and places nothing in
 * Context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Stat
{
    /// <summary>
    /// 往来单位销售汇总表
    /// </summary>
    [NeedLogin]
    public class StatBtypeSaleAnsiInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
