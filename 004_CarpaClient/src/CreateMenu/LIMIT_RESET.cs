/*
 * Runs the system rebuild from the menu. It first asks the server through
 * MenuUtilsProxy.ReportServer and passes that result to UIUtils.CheckError, then checks for open
 * child windows the same way, and only afterwards creates SystemRebuildAction and shows it
 * modally. When that form closes, the main form's period is refreshed through RefreshPeriodClass.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaServer.Vch.Proxy;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_RESET :BaseMenu
    {

        /// <summary>
        /// Public field, so the created rebuild action stays reachable from this menu object after
        /// ExecuteCreatPage returns.
        /// </summary>
        public SystemRebuildAction action;
        public override void ExecuteCreatPage()
        {
            MenuUtilsProxy utils = new MenuUtilsProxy();
            bool flag = utils.ReportServer("");
            UIUtils.CheckError(flag, "您启用了报表服务器分离配置,【系统重建】前请确认已清除复制.");
            // The message asks the user to close every open window and retry; it is paired with
            // the HasChildForms result.
            UIUtils.CheckError(CurrChildClass.HasChildForms(), "在进行【系统重建】操作时需要关闭所有打开的窗口\n\n" +
                "系统检测到您还有窗口未关闭，请关闭后重试！");
            action = ObjectFactory.Create<SystemRebuildAction>(typeof(SystemRebuildAction));
            action.ExecuteModal();
            action.Form.Closed += (s1, e1) =>
            {
                new RefreshPeriodClass(PageManager.MainForm).RefreshPeriod();
            };
        }

    }
}
