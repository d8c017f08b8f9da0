/*
 * Opens the assistant ledger report. After the iniover guard, the finance condition dialog is
 * shown modally with the caller's upper-cased cmode, and Ok opens frmAssistantLedger as an MDI
 * page with the dialog's ResultData as its parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Report.finance;
    using CarpaClient;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmAssistantLedger : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            string cMode = ExecuteParam.GetValue<string>("cmode").ToUpper();
            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            action.PageParams["cmode"] = cMode;
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                new frmAssistantLedger { PageParams = action.ResultData }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
