/*
 * A page service for the stock alert setting input page that requires login; Initialize runs the
 * base setup first and then publishes PageParams under Context key "obj".
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 库存设置
    /// </summary>
    [NeedLoginAttribute]
    public class StockAlertSetInputService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // 前端文件中调用
            Context["obj"] = PageParams;
        }
    }
}
