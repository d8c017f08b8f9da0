/*
 * Page whose initialization only calls the base Page.
 */
using Galbenia.Web.Script;

namespace Galbenia.Web.UI.Report
{
    /// <summary>
    /// 设置打印服务端口
    /// </summary>
    public class SetPrintServicePort : Page
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
