/*
 * Menu entry for AccountFtypeDayReport. It first passes CheckError the test that system value
 * "iniover" is "0", with a message that unopened accounts cannot be queried. It then shows a modal
 * condition dialog carrying the upper-cased cmode. On Ok, the report opens with the dialog result
 * plus cMode.
 */
using CarpaClient;
using CarpaClient.Report.finance;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report.finance;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TAccountFtypeDayReport : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            AccountFtypeDayReportCondAction inputAction = new AccountFtypeDayReportCondAction();
            string cMode = ExecuteParam.GetValue<string>("cmode").ToUpper();
            inputAction.PageParams["cMode"] = cMode;
            inputAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = inputAction.result;
                // The report receives the dialog's result object rather than its PageParams, so
                // cMode is written onto the result as well.
                result["cMode"] = cMode;
                AccountFtypeDayReport refReport = new AccountFtypeDayReport();
                refReport.PageParams = result;
                refReport.ExecuteMDI();
            });
            inputAction.ExecuteModal();
        }
    }
}
