/*
 * Handles the intercourse unit settings report page. The page loads its form from a gaml file and
 * allows export and print without a permission check. When the mouse enters a grid row, a tooltip
 * for that row is set through SetTipLineTraveler.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using CarpaClient.Account;

namespace CarpaClient.Account
{
    /// <summary>
    /// “往来单位设置”页面的Action
    /// </summary>
    public class intercourseSettingPageAction:ReportBasePager<intercourseSettingPageForm, intercourseSettingPageServiceProxy>
    {


        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Export and print both return true, so neither depends on a permission limit.
        /// </summary>
        public override bool ExportLimit()
        {
            return true;
        }

        public override bool PrintLimit()
        {
            return true;
        }

        /// <summary>
        /// 鼠标悬浮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Each hover creates a new SetTipLineTraveler and passes it the grid and the event
            // arguments.
            new SetTipLineTraveler().Set(sender, e);
        }

        /// <summary>
        /// 构造函数，注册表单及事件
        /// </summary>
        /// <param name="form"></param>
        public intercourseSettingPageAction(intercourseSettingPageForm form)
            : base(form)
        {

        }

        /// <summary>
        /// 构造函数，自动创建表单对象，注册事件
        /// </summary>
        public intercourseSettingPageAction()
        {

        }

        protected override intercourseSettingPageForm CreateForm()
        {
            // The form layout is loaded from the Account gaml file.
            return GamlReader.LoadForm<intercourseSettingPageForm>("Account/intercourseSettingPage.gaml");
        }
    }
}
