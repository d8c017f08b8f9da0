/*
 * Page service for the inventory statistics entry page, marked NeedLogin; its setup runs the base
 * initialization and then passes notre with 0 to CheckSetValue.
 */
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.InventoryStatistics
{
    /// <summary>
    /// 库存统计录入
    /// </summary>
    [NeedLogin]
    public class InventoryStatisticsInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("notre", 0);//表示第一次进入
        }

    }
}
