/*
 * Prepares the single-choice condition picker: after base initialization it sets a fixed title and
 * copies the panel caption and two option texts from the page parameters into the page context,
 * where the page reads them.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    /// <summary>
    /// 条件选择：单选
    /// </summary>
    public class QryDataOptionRBService : PageService
    {

        /// <summary>
        /// 子类需要实现的方法
        /// </summary>
        public override void Initialize()
        {
            //页面级初始化，初始化页面配置信息
            base.Initialize();

            Context["title"] = "选择条件";
            Context["PanelCaption"] = PageParams["PanelCaption"].ToString();
            Context["ListItemText1"] = PageParams["ListItemText1"].ToString();
            Context["ListItemText2"] = PageParams["ListItemText2"].ToString();
        }

    }

}
