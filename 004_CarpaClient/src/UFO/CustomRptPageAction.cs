/*
 * Opens a custom report in an embedded web frame that fills the application host. Initialize reads
 * the report id, system flag, name and open modes from the page parameters, adds a 0 or 1
 * permission flag, and points the frame at the IFrameRpt page with these as query values.
 * CreateForm loads the form layout from its gaml resource.
 */
using System.Windows;
using CarpaServer.UFO.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.UFO
{
    /// <summary>
    /// 自定义报表页面事件对象
    /// </summary>
    public class CustomRptPageAction : PageAction<CustomRptPageForm, CustomRptPageServiceProxy>
    {
        /// <summary>
        ///  初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string rptid = PageParams.GetValue<string>("rptid", string.Empty);
            string issys = PageParams.GetValue<string>("issys", string.Empty);
            string rptname = PageParams.GetValue<string>("rptname", string.Empty);
            // Missing openmode and directopen parameters default to 0 and are sent as 0.
            int openmode = PageParams.GetValue<int>("openmode", 0);
            int directopen = PageParams.GetValue<int>("directopen", 0);
            // explimit is 1 when the operator passes the permission check and 0 otherwise, and is
            // passed to the report page as a query value.
            int explimit = LimitUtils.Limit(426, OperatorLimit.BaseInfoCost) ? 1 : 0;
            Form.Width = UIUtils.ApplicationHostSize.Width;
            Form.Height = UIUtils.ApplicationHostSize.Height;
            // The frame is kept 25 units smaller than the host in each direction; a 1280 by 800
            // host gives a 1255 by 775 frame.
            Form.wbCell.Width = UIUtils.ApplicationHostSize.Width - 25;
            Form.wbCell.Height = UIUtils.ApplicationHostSize.Height - 25;
            Form.wbCell.IsShowFrameBorder = false;
            // The report name is URL-encoded so that characters such as & or = stay within its value
            // in the query string.
            string url = string.Format("~/UFO/IFrameRpt.aspx?rptid={0}&issys={1}&rptname={2}&openmode={3}&directopen={4}&explimit={5}", rptid, issys, System.Uri.EscapeDataString(rptname ?? string.Empty), openmode, directopen, explimit);
            Form.wbCell.Url = url;
            Form.ShowCloseButton = false;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">绑定窗体</param>
        public CustomRptPageAction(CustomRptPageForm form) : base(form) { }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public CustomRptPageAction() { }

        /// <summary>
        /// 创建窗体资源
        /// </summary>
        /// <returns>自定义报表页面窗体对象</returns>
        protected override CustomRptPageForm CreateForm()
        {
            return GamlReader.LoadForm<CustomRptPageForm>("UFO/CustomRptPage.gaml");
        }
    }
}
