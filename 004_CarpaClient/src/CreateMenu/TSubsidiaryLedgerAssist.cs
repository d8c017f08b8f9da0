/*
 * Opens the assisted subsidiary ledger in three steps: a permission check chosen by cmode, the
 * iniover guard, then the modal finance condition dialog. Its Ok handler builds
 * SubsidiaryLedgerAssist from ResultData and sets ShowMode to "O" before showing it as an MDI
 * page.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Report.finance;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaServer.Common.Proxy;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TSubsidiaryLedgerAssist : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            string cMode = ExecuteParam.GetValue<string>("cmode").ToUpper();
            // Only EB, EE and ED get a permission check, each against its own limit id. Any other
            // cmode goes straight to the iniover guard. For example, "eb" is upper-cased to "EB"
            // and checks limit 1428 with OperatorLimit.CanUse.
            switch (cMode)
            {
                case "EB":
                    UIUtils.CheckError(!LimitUtils.Limit(1428, OperatorLimit.CanUse, 1));
                    break;
                case "EE":
                    UIUtils.CheckError(!LimitUtils.Limit(1429, OperatorLimit.CanUse, 1));
                    break;
                case "ED":
                    UIUtils.CheckError(!LimitUtils.Limit(1430, OperatorLimit.CanUse, 1));
                    break;
            }
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            action.PageParams["cmode"] = cMode;
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                SubsidiaryLedgerAssist assist = new SubsidiaryLedgerAssist { PageParams = action.ResultData };
                // ShowMode is written after PageParams is assigned, so it is added to the
                // dictionary the page reads.
                assist.PageParams["ShowMode"] = "O";
                assist.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
