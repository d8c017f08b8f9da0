/*
 * Starts month-end closing. It runs the activation check, the all-forms-closed check and a check
 * on the server's iniover value, in that order. It then opens MonthEndAction unless that form is
 * already open, and refreshes the main window's period status when the dialog closes.
 */
using CarpaClient;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using SelneFen.Base;
using CarpaClient.Base;
using SelneFen;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using System;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class uHHMonthEnd : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(AppUtilsClient.IsCloseAllForm(), "月结存前，请先关闭所有打开的窗口！");
            MonthEndServiceProxy proxy = new MonthEndServiceProxy();
            // GetIniover returns text, so a non-numeric reply makes int.Parse throw before any
            // dialog is shown.
            int intInver = int.Parse(proxy.GetIniover());
            // The message says month-end cannot run during the opening period.
            UIUtils.CheckError(intInver == 0, "尚在期初，不能做月结存！");
            MonthEndAction action = new MonthEndAction();
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal();
                // When the dialog closes, the handler refreshes the main window's period status,
                // but only if this menu was opened from a MainForm.
                action.Form.Closed += (send1, e1) =>
                    {
                        if (this._Form is MainForm)
                        {
                            MainForm mainForm = this._Form as MainForm;
                            (mainForm.Action as MainAction).RefreshPeriodStatus();
                        }
                    };
            }
		}
    }
}
