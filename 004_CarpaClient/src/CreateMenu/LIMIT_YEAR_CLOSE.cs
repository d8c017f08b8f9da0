/*
 * Runs the year-end step from the menu. It checks for open child windows before asking
 * MenuUtilsProxy.ReportServer, the reverse of the rebuild entry's order, then creates a
 * DataTransferAction and shows it modally; closing its form refreshes the main form's period.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaServer.Vch.Proxy;
using CarpaClient.Tray;
using SelneFen.Tray;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_YEAR_CLOSE:BaseMenu
    {
        /// <summary>
        /// Public field holding the last created action, so it remains reachable after
        /// ExecuteCreatPage returns.
        /// </summary>
        public DataTransferAction action;
        public override void ExecuteCreatPage()
        {
            // The message asks the user to close all open windows and retry; it is paired with the
            // HasChildForms result.
            UIUtils.CheckError(CurrChildClass.HasChildForms(), "在进行【年结存】操作时需要关闭所有打开的窗口\n\n" +
                "系统检测到您还有窗口未关闭，请关闭后重试！");
            MenuUtilsProxy utils = new MenuUtilsProxy();
            bool flag = utils.ReportServer("");
            UIUtils.CheckError(flag, "您启用了报表服务器分离配置,【年结存】前请确认已清除复制.");
            action = ObjectFactory.Create<DataTransferAction>(typeof(DataTransferAction));
            action.ExecuteModal();
            action.Form.Closed += (s1, e1) =>
            {
                new RefreshPeriodClass(PageManager.MainForm).RefreshPeriod();
            };
        }
    }
}
