/*
 * Two login-protected page services: a date selector that needs only base initialization, and a
 * car selector that puts a CarDataSource built from the page parameters into the context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.CarMgr
{
    /// <summary>
    /// 日期选择服务定义
    /// </summary>
    [NeedLogin]
    public class SelectDateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }

    /// <summary>
    /// 车辆选择器服务定义
    /// </summary>
    [NeedLogin]
    public class CarSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["sysCount"] = 5;
            Context["CarDataSource"] = new CarDataSource(PageParams);
        }
    }
}
