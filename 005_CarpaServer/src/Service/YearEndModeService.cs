/*
 * A login-required page service whose Initialize only calls the base PageService, so it adds no
 * behavior of its own.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Base;

namespace CarpaServer.Service
{
    /// <summary>
    /// 年结清零 Service
    /// </summary>
    [NeedLogin]
    public class YearEndModeService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
