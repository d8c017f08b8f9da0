/*
 * Opens the ZLfenz report. First it passes UIUtils.CheckError the test that the system BalanceMode
 * is "1", together with a message saying the feature needs per-bill settlement. Then it shows a
 * modal condition form. On Ok, the form's PageParams, with operator added, become the report's
 * parameters.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.Report.ReportPage;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TZLfenz : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // GetSysData's value is compared as a string, so a BalanceMode of 1 stored as a number
            // also matches "1".
            UIUtils.CheckError(CarpaClient.SysData.GetSysData("BalanceMode").ToString() == "1", "系统采用的结算方式不是“按单结算”，不能使用本功能！");

            ZLfenzConAction formAction = new ZLfenzConAction();
            formAction.Form.Ok += (sender1, e1) =>
            {
                ZLfenz action = new ZLfenz();
                // This takes the condition form's PageParams, not its result, unlike most menus
                // here.
                action.PageParams = formAction.PageParams;
                action.PageParams["operator"] = UserInfo.UserID;
                action.ExecuteMDI(); 
            };
            formAction.ExecuteModal();

        }
    }
}
