/*
 * Copies the integer page parameter MaxLayer into the page context during initialization, so the
 * page can read it under the same key.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 交互面板--常用字段选择层
    /// </summary>
    public class BaseInfoLayerService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["MaxLayer"] = this.PageParams.GetValue<int>("MaxLayer");
        }        
    }
}
