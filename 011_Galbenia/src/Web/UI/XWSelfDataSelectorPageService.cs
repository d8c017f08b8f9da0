/*
 * Page service that, after the base initialization, stores a SelfDataQueryPagerSource built from
 * the page parameters and the self-data connection string in the context under "dataSource".
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.XiWa.UI;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 数据选择器页面服务
    /// </summary>
    public class XWSelfDataSelectorPageService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["dataSource"] = new SelfDataQueryPagerSource(
                this.PageParams, SelfDataAppUtils.GetConnectionString());
        }
    }
}
