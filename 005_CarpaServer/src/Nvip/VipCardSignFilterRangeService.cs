/*
 * Page service that requires login and whose Initialize only runs the base PageService setup,
 * adding nothing to the context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using CarpaServer.QP;



namespace CarpaServer.Nvip
{
    /// <summary>
    /// 会员签发过滤范围
    /// </summary>
    [NeedLogin]
    public class VipCardSignFilterRangeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
